// Stand-in for Prism 4's modularity and regions (Microsoft.Practices.Prism.Modularity/.Regions), written from the program's calls.
// A region shows its views in the ItemsControl or ContentControl that names it through RegionManager.RegionName.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CommonServiceLocator;

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void AddModule(ModuleInfo moduleInfo);
    }

    public class ModuleInfo
    {
        public ModuleInfo()
        {
        }

        public ModuleInfo(string name, string type)
        {
            this.ModuleName = name;
            this.ModuleType = type;
        }

        public string ModuleName { get; set; }

        public string ModuleType { get; set; }
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private readonly List<ModuleInfo> modules = new List<ModuleInfo>();

        public IEnumerable<ModuleInfo> Modules
        {
            get { return this.modules; }
        }

        public void AddModule(ModuleInfo moduleInfo)
        {
            this.modules.Add(moduleInfo);
        }
    }
}

namespace Microsoft.Practices.Prism.Regions
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewSortHintAttribute : Attribute
    {
        public ViewSortHintAttribute(string hint)
        {
            this.Hint = hint;
        }

        public string Hint { get; private set; }
    }

    public interface IRegion
    {
        string Name { get; }

        ObservableCollection<object> Views { get; }

        IRegionManager Add(object view);

        void Remove(object view);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public class Region : IRegion
    {
        private readonly IRegionManager owner;

        public Region(string name, IRegionManager owner)
        {
            this.Name = name;
            this.owner = owner;
            this.Views = new ObservableCollection<object>();
        }

        public string Name { get; private set; }

        public ObservableCollection<object> Views { get; private set; }

        public IRegionManager Add(object view)
        {
            var hint = SortHint(view);
            var index = this.Views.TakeWhile(v => string.CompareOrdinal(SortHint(v), hint) <= 0).Count();
            this.Views.Insert(index, view);
            return this.owner;
        }

        public void Remove(object view)
        {
            this.Views.Remove(view);
        }

        internal void AttachTo(DependencyObject target)
        {
            var itemsControl = target as ItemsControl;
            if (itemsControl != null)
            {
                itemsControl.ItemsSource = this.Views;
                return;
            }

            var contentControl = target as ContentControl;
            if (contentControl != null)
            {
                contentControl.Content = this.Views.LastOrDefault();
                this.Views.CollectionChanged += (s, e) => contentControl.Content = this.Views.LastOrDefault();
            }
        }

        private static string SortHint(object view)
        {
            var attribute = (ViewSortHintAttribute)Attribute.GetCustomAttribute(view.GetType(), typeof(ViewSortHintAttribute));
            return attribute == null ? string.Empty : attribute.Hint;
        }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnRegionNameChanged));

        private readonly RegionCollection regions;

        public RegionManager()
        {
            this.regions = new RegionCollection(this);
        }

        public IRegionCollection Regions
        {
            get { return this.regions; }
        }

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        public static void SetRegionName(DependencyObject element, string value)
        {
            element.SetValue(RegionNameProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject element)
        {
            return (IRegionManager)element.GetValue(RegionManagerProperty);
        }

        public static void SetRegionManager(DependencyObject element, IRegionManager value)
        {
            element.SetValue(RegionManagerProperty, value);
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var name = GetRegionName(element);
            var manager = GetRegionManager(element) as RegionManager;
            if (name != null && manager != null)
            {
                ((Region)manager.Regions[name]).AttachTo(element);
            }
        }

        private class RegionCollection : List<IRegion>, IRegionCollection
        {
            private readonly IRegionManager owner;

            public RegionCollection(IRegionManager owner)
            {
                this.owner = owner;
            }

            public IRegion this[string regionName]
            {
                get
                {
                    var region = this.FirstOrDefault(r => r.Name == regionName);
                    if (region == null)
                    {
                        region = new Region(regionName, this.owner);
                        this.Add(region);
                    }

                    return region;
                }
            }
        }
    }

    public static class RegionManagerExtensions
    {
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            return regionManager.Regions[regionName].Add(ServiceLocator.Current.GetInstance(viewType));
        }
    }
}
