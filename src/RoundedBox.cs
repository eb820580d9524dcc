/*
 * A BoxView under a name of its own; its CornerRadius is BoxView's, and this class draws nothing
 * itself.
 */
namespace AlvaLor
{
    using Xamarin.Forms;

    public class RoundedBox : BoxView
    {
    }
}
