/*
 * Forwards placeholder, text, colours and keyboard straight to the inner entry named Input, so
 * this grid holds no state of its own, and moves focus to that entry when the rounded background
 * is tapped.
 */
using System;
using Xamarin.Forms;

namespace AlvaLor
{
	public partial class InputWithIcon : Grid
	{
        public string Placeholder
        {
            get
            {
                return Input.Placeholder;
            }
            set
            {
                Input.Placeholder = value;
            }
        }

        public string Text
        {
            get
            {
                return Input.Text;
            }
            set
            {
                Input.Text = value;
            }
        }

        public Color EntryBackgroundColor
        {
            get
            {
                return Input.BackgroundColor;
            }
            set
            {
                Input.BackgroundColor = value;
            }
        }

        public Color EntryTextColor
        {
            get
            {
                return Input.TextColor;
            }
            set
            {
                Input.TextColor = value;
            }
        }

        public Keyboard Keyboard
        {
            get
            {
                return Input.Keyboard;
            }
            set
            {
                Input.Keyboard = value;
            }
        }

        /// <summary>
        /// Returns the same Input control that every property above reads and writes.
        /// </summary>
        public Entry Entry => Input;

        /// <summary>
        /// The markup wires this to the rounded background's single-tap recognizer; Focus is queued
        /// onto the main thread rather than run inline.
        /// </summary>
        public void onTap(object sender, EventArgs args)
        {
            Device.BeginInvokeOnMainThread(() => { Entry.Focus(); });
        }

        public InputWithIcon ()
		{
			// Creates Input from the markup; every property above depends on it.
			InitializeComponent ();
		}
	}
}
