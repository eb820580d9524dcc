/*
 * Stand-in phone platform: loads the app as a platform head does, raises the page lifecycle as a
 * phone raises it, shows the current page and each open popup as text, and takes the user's
 * commands, one a line:
 *   type NAME TEXT   the entry at or inside NAME gets TEXT
 *   pick NAME INDEX  the picker at or inside NAME selects INDEX
 *   tap NAME         clicks the button at or inside NAME, else fires its first tap gesture
 *   select INDEX     selects row INDEX of the list in the top popup
 * NAME is an x:Name, or a control's type name; it is looked up in the top popup, else in the
 * current page.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace PhonePlatform
{
    public class PhoneActivity
    {
        private readonly TextWriter screen;
        private Application application;

        public PhoneActivity(TextWriter screen)
        {
            this.screen = screen;
        }

        public void LoadApplication(Application app)
        {
            while (PopupNavigation.PopupStack.Count > 0)
            {
                PopupNavigation.PopAsync(false);
            }
            application = app;
            Application.Current = app;
            if (app.MainPage is NavigationPage navigationPage)
            {
                navigationPage.Pushed += (sender, e) =>
                {
                    var stack = navigationPage.Navigation.NavigationStack;
                    stack[stack.Count - 2].SendDisappearing();
                    e.Page.SendAppearing();
                };
                navigationPage.Popped += (sender, e) =>
                {
                    e.Page.SendDisappearing();
                    navigationPage.CurrentPage.SendAppearing();
                };
            }
            app.SendStart();
            app.MainPage.SendAppearing();
        }

        public Page CurrentPage =>
            application.MainPage is NavigationPage navigationPage ? navigationPage.CurrentPage : application.MainPage;

        /// <summary>Reads commands until the end of input, showing the screen at start and after each one.</summary>
        public void Run(TextReader input)
        {
            Show();
            string line;
            while ((line = input.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                screen.WriteLine("> " + line);
                Execute(line);
                Show();
            }
        }

        public void Execute(string line)
        {
            var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words[0])
                {
                    case "type" when words.Length >= 2:
                        Find<Entry>(words[1]).Text = words.Length == 3 ? words[2] : "";
                        return;
                    case "pick" when words.Length == 3 && int.TryParse(words[2], out int index):
                        Find<Picker>(words[1]).SelectedIndex = index;
                        return;
                    case "tap" when words.Length == 2:
                        Tap(words[1]);
                        return;
                    case "select" when words.Length == 2 && int.TryParse(words[1], out int row):
                        Select(row);
                        return;
                }
                screen.WriteLine("error: unknown command: " + line.Trim());
            }
            catch (InvalidOperationException e)
            {
                screen.WriteLine("error: " + e.Message);
            }
        }

        /// <summary>Prints the current page, then each open popup over it.</summary>
        public void Show()
        {
            screen.WriteLine("=== " + CurrentPage.GetType().Name);
            Print(CurrentPage, 1);
            foreach (var popup in PopupNavigation.PopupStack)
            {
                screen.WriteLine("=== popup " + popup.GetType().Name);
                Print(popup, 1);
            }
        }

        private void Print(Element element, int depth)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            var name = NameOf(element);
            var label = name == null ? "" : "[" + name + "] ";
            var indent = new string(' ', depth * 2);
            switch (element)
            {
                case Label text:
                    var shown = text.FormattedText != null
                        ? string.Concat(text.FormattedText.Spans.Select(s => s.Text))
                        : text.Text;
                    if (!string.IsNullOrEmpty(shown))
                    {
                        screen.WriteLine(indent + label + shown);
                    }
                    return;
                case Entry entry:
                    screen.WriteLine(indent + label + "entry: " + (string.IsNullOrEmpty(entry.Text) ? "(" + entry.Placeholder + ")" : entry.Text));
                    return;
                case Picker picker:
                    screen.WriteLine(indent + label + "picker: " + picker.SelectedItem);
                    return;
                case Button button:
                    screen.WriteLine(indent + label + "button: " + button.Text + (button.IsEnabled ? "" : " (disabled)"));
                    return;
                case ListView list:
                    var rows = Rows(list);
                    screen.WriteLine(indent + label + "list: " + rows.Count + " rows");
                    for (var i = 0; i < rows.Count; i++)
                    {
                        screen.WriteLine(indent + "  " + i + ": " + RowText(list, i));
                    }
                    return;
            }
            if (label.Length > 0 && !(element is Page))
            {
                screen.WriteLine(indent + label.Trim());
            }
            foreach (var child in element.LogicalChildren)
            {
                Print(child, depth + 1);
            }
        }

        private static IList Rows(ListView list)
        {
            return list.ItemsSource == null ? new List<object>() : list.ItemsSource.Cast<object>().ToList();
        }

        private static string RowText(ListView list, int index)
        {
            var cell = ((ITemplatedItemsView<Cell>)list).TemplatedItems[index];
            switch (cell)
            {
                case TextCell textCell:
                    return textCell.Text;
                case ViewCell viewCell:
                    return string.Join(" ", Descendants(viewCell.View).OfType<Label>().Select(l => l.Text).Where(t => !string.IsNullOrEmpty(t)));
            }
            return cell.BindingContext?.ToString();
        }

        private void Tap(string name)
        {
            var element = Find<Element>(name);
            var button = Descendants(element).OfType<Button>().FirstOrDefault();
            if (button != null)
            {
                if (!button.IsEnabled)
                {
                    throw new InvalidOperationException(name + " is disabled");
                }
                ((IButtonController)button).SendClicked();
                return;
            }
            foreach (var view in Descendants(element).OfType<View>())
            {
                var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped(view);
                    return;
                }
            }
            throw new InvalidOperationException(name + " takes no tap");
        }

        private void Select(int row)
        {
            if (PopupNavigation.PopupStack.Count == 0)
            {
                throw new InvalidOperationException("no popup is open");
            }
            var popup = PopupNavigation.PopupStack[PopupNavigation.PopupStack.Count - 1];
            var list = Descendants(popup).OfType<ListView>().FirstOrDefault()
                ?? throw new InvalidOperationException("the popup has no list");
            var rows = Rows(list);
            if (row < 0 || row >= rows.Count)
            {
                throw new InvalidOperationException("no row " + row);
            }
            // Setting SelectedItem raises the list's ItemSelected, as a row tap does on a phone,
            // but ItemTapped, which a real tap also raises, is not raised here.
            list.SelectedItem = rows[row];
        }

        private T Find<T>(string name) where T : Element
        {
            Page top = PopupNavigation.PopupStack.Count > 0
                ? PopupNavigation.PopupStack[PopupNavigation.PopupStack.Count - 1]
                : CurrentPage;
            var element = Descendants(top).FirstOrDefault(e => NameOf(e) == name || e.GetType().Name == name)
                ?? throw new InvalidOperationException("no " + name + " on the screen");
            return Descendants(element).OfType<T>().FirstOrDefault()
                ?? throw new InvalidOperationException("no " + typeof(T).Name.ToLowerInvariant() + " at " + name);
        }

        /// <summary>The element and all visible elements inside it, in screen order.</summary>
        private static IEnumerable<Element> Descendants(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                yield break;
            }
            yield return element;
            foreach (var child in element.LogicalChildren)
            {
                foreach (var descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        /// <summary>The x:Name an element has in the XAML that holds it.</summary>
        private static string NameOf(Element element)
        {
            for (var owner = element.Parent; owner != null; owner = owner.Parent)
            {
                foreach (var field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetCustomAttribute<GeneratedCodeAttribute>() != null && ReferenceEquals(field.GetValue(owner), element))
                    {
                        return field.Name;
                    }
                }
            }
            return null;
        }
    }
}
