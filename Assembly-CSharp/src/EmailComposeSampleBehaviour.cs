/*
 * Draws a form with four text fields and passes their current values to EmailCompose.Show when the
 * button is pressed. The fields are stored in members and each OnGUI call writes the TextField
 * result back, so typed text persists across frames.
 */
using UnityEngine;

using TalriTro.Tasks;

/**
 * Simple sample script for invoking email compose task.
 */
public class EmailComposeSampleBehaviour : MonoBehaviour 
{
    /*
     * Private variables.
     */
    string to = string.Empty;
    string cc = string.Empty;
    string subject = string.Empty;
    string body = string.Empty;

    /*
     * On GUI method.
     */
    void OnGUI()
    {
        GUI.skin.label.fontSize = 24;
        GUI.skin.textField.fontSize = 24;
        GUI.skin.button.fontSize = 28;
        GUI.skin.button.padding = new RectOffset( 0, 0, 12, 12 );

        // A 16-pixel margin on each side removes 32 in total, so on a 1280x720 screen the area is
        // 1248x688, placed at (16,16).
        float areaWidth = Screen.width - 32;
        float areaHeight = Screen.height - 32;
        GUILayout.BeginArea( new Rect( 16, 16, areaWidth, areaHeight ) );
        GUI.enabled = true;

        GUILayout.Label( "To:" );
        to = GUILayout.TextField( to );

        GUILayout.Label( "Cc:" );
        cc = GUILayout.TextField( cc );

        GUILayout.Label( "Subject:" );
        subject = GUILayout.TextField( subject );

        GUILayout.Label( "Body:" );
        body = GUILayout.TextField( body );

        GUILayout.Space( 40 );
        if( GUILayout.Button( "Send email" ) )
        {
            // The strings are passed exactly as typed, with no checks, so an untouched field
            // arrives as an empty string.
            EmailCompose.Show( to, cc, subject, body );
        }

        GUILayout.EndArea();
    }

}
