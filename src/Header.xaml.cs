/*
 * Header bar that pops the assigned navigation page when its back button is tapped, and lets
 * callers hide that button together with its spacer.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace AlvaLor
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class Header : StackLayout
	{
        private NavigationPage _NavPage;

        /// <summary>
        /// Must be set before the back button is tapped, since OnBackTapped calls PopAsync on it.
        /// </summary>
        public NavigationPage NavPage
        {
            get { return _NavPage; }
            set { _NavPage = value; }
        }

        public StackLayout _ButtonBack
        {
            get { return ButtonBack; }
        }

        public Boolean IsButtonBackVisible
        {
            get { return ButtonBack.IsVisible; }
            set
            {
                ButtonBack.IsVisible = value;
                Spacer.IsVisible = value;

                // Hiding also sets the title's left margin to 33; showing again leaves that margin
                // unchanged.
                if (!value)
                {
                    labelAppTitle.Margin = new Thickness(33, 0, 0, 0);
                }
            }
        }

        public Header()
		{
			InitializeComponent();

            // Alpha 0 makes the back button's background fully transparent.
            ButtonBack.BackgroundColor = Color.FromRgba(0, 0, 0, 0);
        }

        /// <summary>
        /// Pops the top page off NavPage.
        /// </summary>
        async void OnBackTapped(object sender, EventArgs args)
        {
            await NavPage.PopAsync();
        }
    }
}
