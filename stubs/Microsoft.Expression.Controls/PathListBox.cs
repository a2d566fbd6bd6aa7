// Stand-in for the Blend SDK's Microsoft.Expression.Controls (PathListBox), which no registry serves.
// Only the members that the configurator calls: a ListBox that lists and selects its items, with its
// LayoutPaths. Laying the items along the paths is rendering and is not rebuilt: they are listed.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/controls", "Microsoft.Expression.Controls")]

namespace Microsoft.Expression.Controls
{
    public class PathListBox : ListBox
    {
        public static readonly DependencyProperty LayoutPathsProperty = DependencyProperty.Register("LayoutPaths", typeof(LayoutPathCollection), typeof(PathListBox));

        public PathListBox()
        {
            SetValue(LayoutPathsProperty, new LayoutPathCollection());
        }

        public LayoutPathCollection LayoutPaths
        {
            get { return (LayoutPathCollection)GetValue(LayoutPathsProperty); }
        }
    }

    public class LayoutPathCollection : FreezableCollection<LayoutPath>
    {
        protected override Freezable CreateInstanceCore() { return new LayoutPathCollection(); }
    }

    /// <summary>
    /// A path along which a PathListBox lays its items: the element that gives its shape
    /// </summary>
    public class LayoutPath : Freezable
    {
        public static readonly DependencyProperty SourceElementProperty = DependencyProperty.Register("SourceElement", typeof(DependencyObject), typeof(LayoutPath));

        public DependencyObject SourceElement
        {
            get { return (DependencyObject)GetValue(SourceElementProperty); }
            set { SetValue(SourceElementProperty, value); }
        }

        protected override Freezable CreateInstanceCore() { return new LayoutPath(); }
    }
}
