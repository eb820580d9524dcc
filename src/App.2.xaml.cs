using System;

using Xamarin.Forms;
using AlvaLor.Models;
using AlvaLor.Views;
using AlvaLor.Interfaces;
using AlvaLor.Helpers;

namespace AlvaLor
{
    public partial class App : Application, IContentPageExtension, IDisposable
    {
    }
}
