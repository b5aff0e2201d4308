/*
 * Draws a 300 by 500 scroll view holding a multi-line label and, on the first GUI pass, clones the
 * scene object named FactoriaTextos.
 */
using UnityEngine;

public class ScrollText : MonoBehaviour
{
    public Vector2 scrollPosition;
    private GameObject escenaTextosClon;

    private string longString = "This is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\nThis is a long-ish string\n";

    void OnGUI()
    {
        // Keeping the clone in a field stops another Instantiate on later GUI passes.
        if (!escenaTextosClon)
        {
            GameObject escenaTextos = GameObject.Find("FactoriaTextos");
            escenaTextosClon = (GameObject)GameObject.Instantiate(escenaTextos);
        }

        // BeginScrollView returns the new position, which is stored so scrolling persists between
        // frames.
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(300), GUILayout.Height(500));

        GUILayout.Label(longString, GUILayout.Height(300));
        
        GUILayout.EndScrollView();
    }
}
