using System;
using UnityEngine;

using TalriTro.Input;

/**
 * Simple sample script for showing keyboard.
 */
public class KeyboardSampleBehaviour : MonoBehaviour 
{

    /*
     * Private variables.
     */
    string text;
    bool useDefaultText;
    bool usePassword;

    /*
     * On start method.
     */
    void Start()
    {
        // Attach event handler to keyboard close event.
        Keyboard.KeyboardClosed += new EventHandler<KeyboardResultEventArgs>( Keyboard_KeyboardClosed );

        // Initialize variables.
        text = "Click button to enter text.";
        // Both toggles start off, so the first keyboard opens empty and with plain text.
        useDefaultText = false;
        usePassword = false;
    }

    /*
     * On destroy method.
     */
    void OnDestroy()
    {
        // Detach event handler from keyboard close event.
        Keyboard.KeyboardClosed -= new EventHandler<KeyboardResultEventArgs>( Keyboard_KeyboardClosed );
    }

    /*
     * On GUI method.
     */
    void OnGUI()
    {
        GUI.skin.label.fontSize = 24;
        GUI.skin.toggle.fontSize = 22;
        GUI.skin.button.fontSize = 28;
        GUI.skin.button.padding = new RectOffset( 0, 0, 12, 12 );

        float areaWidth = Screen.width - 32;
        float areaHeight = Screen.height - 32;
        GUILayout.BeginArea( new Rect( 16, 16, areaWidth, areaHeight ) );
        GUI.enabled = true;

        GUILayout.Label( text );

        GUILayout.Space( 20 );
        useDefaultText = GUILayout.Toggle( useDefaultText, "Show input with default text." );

        GUILayout.Space( 10 );
        usePassword = GUILayout.Toggle( usePassword, "Show input as password box." );

        GUILayout.Space( 20 );
        if( GUILayout.Button( "Show keyboard" ) ){

            Keyboard.ShowKeyboard
            (
                "Keyboard sample", 
                "Please input your text.", 
                useDefaultText ? text : null, 
                usePassword
            );
        }

        GUILayout.EndArea();
    }

    /*
     * When keyboard is closed, this event gets fired.
     */
    private void Keyboard_KeyboardClosed( object sender, KeyboardResultEventArgs e )
    {
        // Replaces the label with whatever the keyboard returned, shown on the next OnGUI pass.
        text = e.Text;
    }

}
