/*
 * Code-behind for a caption-and-picker row: LabelText reads and writes the named Label,
 * PickerControl exposes the Picker, and onTap, which both rounded boxes call, focuses the picker
 * to open its list.
 */
using System;
using CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelAndPicker : Grid
    {
        public string LabelText
        {
            set { Label.Text = value; }
            get { return Label.Text; }
        }

        public Picker PickerControl
        {
            get { return Picker; }
        }

        public LabelAndPicker()
        {
            InitializeComponent();
        }

        public void onTap(object sender, EventArgs args)
        {
            // Focusing the picker is a UI call, so it is queued on the main thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => {
                PickerControl.Focus();
            });
            
        }
    }
}
