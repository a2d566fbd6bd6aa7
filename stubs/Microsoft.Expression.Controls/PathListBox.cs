// Stand-in for the Blend SDK's Microsoft.Expression.Controls (PathListBox), which no registry serves.
// Only the members that the configurator calls: a ListBox that lists and selects its items, with its
// LayoutPaths. It lays the items along the paths: they are shared out in order over the LayoutPaths,
// and each is centred on a point of its path, evenly spaced. The list draws no background, no border
// and no scroll viewer, so only its items take clicks.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/controls", "Microsoft.Expression.Controls")]

namespace Microsoft.Expression.Controls
{
    public class PathListBox : ListBox
    {
        public static readonly DependencyProperty LayoutPathsProperty = DependencyProperty.Register("LayoutPaths", typeof(LayoutPathCollection), typeof(PathListBox));

        public PathListBox()
        {
            SetValue(LayoutPathsProperty, new LayoutPathCollection());
            Template = new ControlTemplate(typeof(PathListBox)) { VisualTree = new FrameworkElementFactory(typeof(ItemsPresenter)) };
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(PathPanel)));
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

    /// <summary>
    /// The items panel of a PathListBox: centres each item on its point of the LayoutPaths
    /// </summary>
    public class PathPanel : Panel
    {
        private PathListBox _Owner;

        protected override Size MeasureOverride(Size availableSize)
        {
            if (_Owner == null)
            {
                _Owner = ItemsControl.GetItemsOwner(this) as PathListBox;
                if (_Owner != null)
                    _Owner.LayoutPaths.Changed += (s, e) => InvalidateMeasure();
            }
            Size extent = new Size();
            foreach (UIElement child in InternalChildren)
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            foreach (Rect rect in Item_Rects())
            {
                extent.Width = Math.Max(extent.Width, rect.Right);
                extent.Height = Math.Max(extent.Height, rect.Bottom);
            }
            return extent;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            List<Rect> rects = Item_Rects();
            for (int i = 0; i < InternalChildren.Count; i++)
                InternalChildren[i].Arrange(rects[i]);
            return finalSize;
        }

        /// <summary>
        /// Where each item goes: the items are shared out in order over the paths, as evenly as they go,
        /// and centred on points evenly spaced along their path, in this panel's coordinates
        /// </summary>
        private List<Rect> Item_Rects()
        {
            List<Path> paths = new List<Path>();
            if (_Owner != null)
                foreach (LayoutPath layoutPath in _Owner.LayoutPaths)
                {
                    Path path = layoutPath.SourceElement as Path;
                    if (path != null && path.Data != null)
                        paths.Add(path);
                }

            List<Rect> rects = new List<Rect>();
            int count = InternalChildren.Count;
            int index = 0;
            for (int p = 0; p < paths.Count; p++)
            {
                int onPath = count / paths.Count + (p < count % paths.Count ? 1 : 0);
                PathGeometry geometry = paths[p].Data.GetFlattenedPathGeometry();
                GeneralTransform transform = this.FindCommonVisualAncestor(paths[p]) != null ? paths[p].TransformToVisual(this) : Transform.Identity;
                for (int i = 0; i < onPath; i++, index++)
                {
                    Point point, tangent;
                    geometry.GetPointAtFractionLength((i + 0.5) / onPath, out point, out tangent);
                    point = transform.Transform(point);
                    Size size = InternalChildren[index].DesiredSize;
                    rects.Add(new Rect(point.X - size.Width / 2, point.Y - size.Height / 2, size.Width, size.Height));
                }
            }
            while (rects.Count < count)
                rects.Add(new Rect(InternalChildren[rects.Count].DesiredSize));
            return rects;
        }
    }
}
