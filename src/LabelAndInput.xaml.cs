/*
 * Passes caption text and keyboard type through to the row's named Label and Entry, and focuses
 * the Entry whenever either tap-target box is tapped.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelAndInput : Grid
    {
        public string LabelText
        {
            get { return Label.Text; }
            set { Label.Text = value; }
        }

        public Keyboard Keyboard
        {
            get { return Entry.Keyboard; }
            set { Entry.Keyboard = value; }
        }

        public Entry EntryControl
        {
            get
            {
                return Entry;
            }
        }

        public void onTap(object sender, EventArgs args)
        {
            // Focus is queued on the main thread rather than called directly within the tap
            // handler.
            Device.BeginInvokeOnMainThread(() => {
                EntryControl.Focus();
            });
        }

        public LabelAndInput()
        {
            InitializeComponent();
        }
    }
}
