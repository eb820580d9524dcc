/*
 * A tap anywhere on the rounded grid focuses the inner picker, which PickerControl exposes to
 * callers.
 */
using System;
using CustomRenderer;
using Xamarin.Forms;

namespace AlvaLor
{
    public partial class Dropdown : Grid
    {
        public Picker PickerControl => Picker;

        public Dropdown()
        {
            InitializeComponent();
        }

        private void onTap(object sender, EventArgs args)
        {
            // Focus is posted to the main thread's queue instead of being called inside the tap
            // handler itself.
            Device.BeginInvokeOnMainThread(
                delegate
                {
                    Picker.Focus();
                });
        }
    }
}
