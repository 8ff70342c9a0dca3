/*
 * Holds the state of one context menu entry for data binding. Each property is backed by a private
 * field, and each setter stores the new value and then calls OnPropertyChanged with that
 * property's own name, so a bound MenuItem reads it again. Setters compare nothing, so assigning
 * an unchanged value still notifies. Sub-entries are typed as MenuItemModelBase, so MenuItemModel
 * and MenuItemSeparator instances can be mixed within one level.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace CustomControls
{
    /// <summary>
    /// A context menu entry. Views bind a MenuItem to these properties; MenuCommand runs with
    /// MenuCommandParameter when the entry is clicked.
    /// </summary>
    public class MenuItemModel : MenuItemModelBase
    {
        private string header;
        private object inputGestureText;
        private object iconType;
        /// <summary>
        /// An entry starts with its icon shown and its bullet hidden; every other field starts at
        /// null or false.
        /// </summary>
        private Visibility iconVisibility = Visibility.Visible;
        private Visibility bulletVisibility = Visibility.Collapsed;
        private string fillColor;
        private ICommand menuCommand;
        private object menuCommandParameter;
        private bool isCheckable;
        /// <summary>
        /// IsChecked is stored separately from IsCheckable; setting it neither reads nor changes
        /// IsCheckable.
        /// </summary>
        private bool isChecked;
        /// <summary>
        /// Null until assigned, so an entry has no sub-menu by default. Replacing the collection
        /// notifies through SubMenuItems, while adding to the existing one notifies through the
        /// collection's own change events.
        /// </summary>
        private ObservableCollection<MenuItemModelBase> subMenuItems;

        public string Header
        {
            get { return header; }
            set { header = value; OnPropertyChanged("Header"); }
        }

        public object InputGestureText
        {
            get { return inputGestureText; }
            set { inputGestureText = value; OnPropertyChanged("InputGestureText"); }
        }

        /// <summary>
        /// The icon shown beside the header (a FlareIconType value of the caller).
        /// </summary>
        public object IconType
        {
            get { return iconType; }
            set { iconType = value; OnPropertyChanged("IconType"); }
        }

        public Visibility IconVisibility
        {
            get { return iconVisibility; }
            set { iconVisibility = value; OnPropertyChanged("IconVisibility"); }
        }

        public Visibility BulletVisibility
        {
            get { return bulletVisibility; }
            set { bulletVisibility = value; OnPropertyChanged("BulletVisibility"); }
        }

        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; OnPropertyChanged("FillColor"); }
        }

        public ICommand MenuCommand
        {
            get { return menuCommand; }
            set { menuCommand = value; OnPropertyChanged("MenuCommand"); }
        }

        public object MenuCommandParameter
        {
            get { return menuCommandParameter; }
            set { menuCommandParameter = value; OnPropertyChanged("MenuCommandParameter"); }
        }

        public bool IsCheckable
        {
            get { return isCheckable; }
            set { isCheckable = value; OnPropertyChanged("IsCheckable"); }
        }

        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public ObservableCollection<MenuItemModelBase> SubMenuItems
        {
            get { return subMenuItems; }
            set { subMenuItems = value; OnPropertyChanged("SubMenuItems"); }
        }
    }
}
