/*
 * Passes Placeholder straight through to the inner field and repaints all three bracket bars
 * whenever BracketColor is set; InitializeComponent must create those named elements before any
 * property is used.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using CustomRenderer;

namespace AlvaLor {
  public partial class BracketEntry : StackLayout {

    private Color _bracketColor;

    public string Placeholder {
      get {
        return _entry.Placeholder;
      }
      set {
        _entry.Placeholder = value;
      }
    }

    public Color BracketColor {
      get { 
        return _bracketColor;
      }
      set { 
        // The bars change colour only through this setter, so the stored value alone never
        // recolours them.
        _bracketColor = value;
        _bracketLeft.BackgroundColor = BracketColor;
        _bracketCenter.BackgroundColor = BracketColor;
        _bracketRight.BackgroundColor = BracketColor;
      }
    }

    public Entry Entry {
      get{
        return _entry;
      }
    }

    public BracketEntry() {
      InitializeComponent();

      // Other platforms keep the field's default height.
      Device.OnPlatform(
        iOS:() => {
          _entry.HeightRequest = 36;
        });
    }
  }
}
