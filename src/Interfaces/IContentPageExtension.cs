using System;
using Xamarin.Forms;

namespace AlvaLor.Interfaces
{
    /// <summary>
    /// The interface of the extended <see cref="ContentPage"/> which provide some advanced functionality of working with <see cref="NavigationPage"/>.
    /// </summary>
    public interface IContentPageExtension : IDisposable
    {
        NavigationPage NavPage
        {
            get;
        }

        void setAnimation();
    }
}
