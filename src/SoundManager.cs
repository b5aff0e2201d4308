/*
 * Plays music and effects through the GameObject's single AudioSource. With mainSound set, it
 * starts the neutral track and then polls ServerManager's conciencia each frame, switching to the
 * matching looped track only when the alignment changes. With mainSound cleared, it plays the
 * one-shot effects chosen by REPRODUCIRSONIDOFX instead.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{

    public AudioClip sonidoNeutral;
    public AudioClip sonidoSomosBuenos;
    public AudioClip sonidoSomosMalos;
    public AudioClip sonidoDisparoSalvador;
    public AudioClip sonidoDisparoCondena;
    public AudioClip sonidoMuerteAbuela;
    public AudioClip sonidoMuertePayaso;
    public AudioClip sonidoMuerteJugador;
    public AudioClip sonidoSalto;
    public AudioClip sonidoDamage;

    /// <summary>
    /// Selects the role of this instance: background music when true, sound effects when false.
    /// </summary>
    public bool mainSound = true;

    /// <summary>
    /// The alignment whose track is playing now, and comparing against it keeps the clip from
    /// restarting every frame.
    /// </summary>
    private conciencia musicaFondoActual;

    public enum sonidosDisponibles
    {
        DISPAROSALVADOR,
        DISPAROCONDENA,
        MUERTEABUELA,
        MUERTEPAYASO,
        MUERTEJUGADOR,
        SONIDOSALTO,
        SONIDODAMAGE
    };

    private  void Start()
    {
        if (mainSound)
        {
            reproducirSonido(sonidoNeutral, true);
        }
        // Set even when mainSound is false, so the value starts as NEUTRAL in either role.
        musicaFondoActual = conciencia.NEUTRAL;
    }

    private void Update()
    {
        if (mainSound)
        {
            conciencia mainServerState = ServerManager.getInstance().getConciencia();
            // There is no default case, so any other value leaves the current track playing.
            switch (mainServerState)
            {
                case conciencia.BUENO:
                    if (musicaFondoActual != conciencia.BUENO)
                    {
                        reproducirSonido(sonidoSomosBuenos, true);
                        musicaFondoActual = conciencia.BUENO;
                    }
                    break;
                case conciencia.MALO:
                    if (musicaFondoActual != conciencia.MALO)
                    {
                        reproducirSonido(sonidoSomosMalos, true);
                        musicaFondoActual = conciencia.MALO;
                    }
                    break;
                case conciencia.NEUTRAL:
                    if (musicaFondoActual != conciencia.NEUTRAL)
                    {
                        reproducirSonido(sonidoNeutral, true);
                        musicaFondoActual = conciencia.NEUTRAL;
                    }
                    break;
            }
           
        }
    }
    /// <summary>
    /// Assigning a new clip replaces whatever the source was playing. Looped music plays at half
    /// volume and one-off effects at full volume.
    /// </summary>
    void reproducirSonido(AudioClip sonido, bool loop)
    {
        audio.clip = sonido;
        audio.loop = loop;
        if (loop)
        {
            audio.volume = 0.5f;
        } else
        {
            audio.volume = 1.0f;
        }
        audio.Play();
    }

    void REPRODUCIRSONIDOFX(sonidosDisponibles sonido)
    {
        // Effects play only on instances not used for music, so an effect never cuts off the
        // background track on the music instance.
        if (!mainSound)
        {
            switch (sonido)
            {
                case sonidosDisponibles.DISPAROCONDENA:
                    reproducirSonido(sonidoDisparoCondena, false);
                    break;

                case sonidosDisponibles.DISPAROSALVADOR:
                    reproducirSonido(sonidoDisparoSalvador, false);
                    break;

                case sonidosDisponibles.MUERTEABUELA:
                    reproducirSonido(sonidoMuerteAbuela, false);
                    break;

                case sonidosDisponibles.MUERTEJUGADOR:
                    reproducirSonido(sonidoMuerteJugador, false);
                    break;

                case sonidosDisponibles.MUERTEPAYASO:
                    reproducirSonido(sonidoMuertePayaso, false);
                    break;

                case sonidosDisponibles.SONIDODAMAGE:
                    reproducirSonido(sonidoDamage, false);
                    break;

                case sonidosDisponibles.SONIDOSALTO:
                    reproducirSonido(sonidoSalto, false);
                    break;
                
            }
        }
    }
}
