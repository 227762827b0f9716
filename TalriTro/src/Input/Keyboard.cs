using System;
using System.Linq;

namespace TalriTro.Input
{
	/// <summary>
	/// Asks the host app to show an on-screen keyboard through the RequestWindow handler.
	/// </summary>
	public static class Keyboard
	{
		public static event EventHandler<RequestKeyboardWindowEventArgs> RequestWindow;
		
		static bool keyboardOpen;

		/// <summary>
		/// Invoked when the Keyboard is closed.
		/// </summary>
		public static event EventHandler<KeyboardResultEventArgs> KeyboardClosed;

		static Keyboard()
		{
			keyboardOpen = false;
		}

		public static void ShowKeyboard(string title, string description, string defaultText, bool hideInput)
		{
			// Only one request at a time: while keyboardOpen is set, further calls are ignored,
			// along with their arguments.
			if (!keyboardOpen)
			{
				// This is set before the handler check, so it is set even when no handler is
				// attached and no window is requested.
				keyboardOpen = true;
				if (RequestWindow != null)
					RequestWindow(null, new RequestKeyboardWindowEventArgs(title, description, defaultText, hideInput));
			}
		}

		/// <summary>
		/// The host's answer: ends the open window and raises KeyboardClosed with the typed text.
		/// </summary>
		public static void CloseKeyboard(string text)
		{
			keyboardOpen = false;
			if (KeyboardClosed != null)
				KeyboardClosed(null, new KeyboardResultEventArgs(text));
		}
	}

	/// <summary>
	/// Contains data for a request to show the keyboard window.
	/// </summary>
	public class RequestKeyboardWindowEventArgs : EventArgs
	{
		public RequestKeyboardWindowEventArgs(string title, string description, string defaultText, bool hideInput)
		{
			Title = title;
			Description = description;
			DefaultText = defaultText;
			HideInput = hideInput;
		}

		public string Title { get { return title; } private set { title = value; } }
		public string Description { get { return description; } private set { description = value; } }
		public string DefaultText { get { return defaultText; } private set { defaultText = value; } }
		public bool HideInput { get { return hideInput; } private set { hideInput = value; } }

		string title;
		string description;
		string defaultText;
		bool hideInput;
	}

	/// <summary>
	/// Contains data sent from TalriTro.Input.Keyboard.ShowKeyboard() call.
	/// </summary>
	public class KeyboardResultEventArgs : EventArgs
	{
		/// <summary>
		/// Text output from the keyboard.
		/// </summary>
		public string Text
		{
			get { return text; }
		}

		internal KeyboardResultEventArgs(string text)
		{
			this.text = text;
		}

		private string text;
	}
}
