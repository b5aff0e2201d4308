/*
 * Shared enums for character and animation states, comparison conditions, and the good, bad or
 * neutral alignment that SoundManager reads.
 */
using UnityEngine;

public enum characterState
{
    idle,
    jumping,
    deathBless,
    deathDoom
}

public enum animationTypes
{
    idle,
    jumping,
    deathBless,
    deathDoom
}

public enum condiciones
{
    NONE, EQUALS, MINUS, MAX, MINUSEQUALS, MAXEQUALS
}

public enum conciencia
{
    BUENO,
    MALO,
    NEUTRAL
}
