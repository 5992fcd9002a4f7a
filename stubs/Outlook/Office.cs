// Stand-in for the Office and VSTO runtime types that the add-in uses (Microsoft.Office.Core,
// Microsoft.Office.Tools, Microsoft.VisualStudio.Tools.Applications.Runtime) and for ClickOnce
// (System.Deployment): just the members that src/ calls, and what the host needs to drive them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI { }

    public interface IRibbonControl
    {
        string Id { get; }
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>Shows its control under its title beside the compose window.</summary>
    public sealed class CustomTaskPane
    {
        internal readonly Panel Frame = new Panel { Dock = DockStyle.Right, Width = 230, Visible = false };
        bool visible;

        internal CustomTaskPane(UserControl control, string title, Control site)
        {
            Control = control;
            Title = title;
            control.Dock = DockStyle.Fill;
            Frame.Controls.Add(control);
            Frame.Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Font = new Font(Control.Font, FontStyle.Bold) });
            site.Controls.Add(Frame);
        }

        public UserControl Control { get; }
        public string Title { get; }

        public bool Visible
        {
            get { return visible; }
            // Setting Visible here only shows or hides the frame and raises no VisibleChanged
            // event, whereas VSTO's CustomTaskPane raises that event when its visibility changes.
            set { visible = value; Frame.Visible = value; }
        }
    }

    public sealed class CustomTaskPaneCollection : IDisposable
    {
        readonly Control site;
        internal readonly List<CustomTaskPane> Panes = new List<CustomTaskPane>();

        internal CustomTaskPaneCollection(Control site)
        {
            this.site = site;
        }

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title, site);
            Panes.Add(pane);
            return pane;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            site.Controls.Remove(customTaskPane.Frame);
            return Panes.Remove(customTaskPane);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Dispose()
        {
            foreach (var pane in Panes) pane.Frame.Dispose();
            Panes.Clear();
        }
    }

    /// <summary>Document-level cached data; an Outlook add-in has none, so DataHost is null.</summary>
    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object host);
        void StartCaching(object host, string memberName);
        void StopCaching(object host, string memberName);
        bool IsCached(object host, string memberName);
        bool NeedsFill(object host, string memberName);
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory { }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory) { }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion { }

    public abstract class FormRegionCollectionBase
    {
        protected FormRegionCollectionBase(IList<IFormRegion> list) { }
    }

    public class Factory
    {
        readonly Control paneSite;

        internal Factory(Control paneSite)
        {
            this.paneSite = paneSite;
        }

        internal CustomTaskPaneCollection TaskPanes { get; private set; }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object host, string primaryCookie, string identifier, object containerComponent)
        {
            return TaskPanes = new CustomTaskPaneCollection(paneSite);
        }

        public RibbonFactory GetRibbonFactory()
        {
            return new RibbonFactory();
        }
    }

    /// <summary>The base of the add-in's startup class; the host drives it as Office does.</summary>
    public abstract class OutlookAddInBase
    {
        readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected Microsoft.Office.Tools.ICachedDataHost DataHost => null;

        protected virtual void Initialize() { }
        protected virtual void InitializeDataBindings() { }
        protected virtual void FinishInitialization() { }
        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject() { return null; }
        protected virtual void OnStartup() { Startup?.Invoke(this, EventArgs.Empty); }
        protected virtual void OnShutdown() { Shutdown?.Invoke(this, EventArgs.Empty); }

        protected void BeginInit() { }
        protected void EndInit() { }

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            return (T)serviceProvider.GetService(type);
        }

        public IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }

        public object GetFormRegions(object window, Type collectionType)
        {
            return Activator.CreateInstance(collectionType, GetFormRegions());
        }

        internal void Start()
        {
            Initialize();
            InitializeDataBindings();
            FinishInitialization();
        }

        internal IRibbonExtensibility RequestRibbon() => CreateRibbonExtensibilityObject();

        internal void Stop() => OnShutdown();
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index) { }
    }
}

namespace System.Deployment.Application
{
    /// <summary>The host does not install add-ins by ClickOnce, so none is network-deployed.</summary>
    public sealed class ApplicationDeployment
    {
        public static bool IsNetworkDeployed => false;

        /// <summary>
        /// This throws InvalidOperationException, whereas the ClickOnce class throws
        /// InvalidDeploymentException when the application was not deployed by ClickOnce, so a
        /// catch written for that type does not catch this.
        /// </summary>
        public static ApplicationDeployment CurrentDeployment =>
            throw new InvalidOperationException("The application was not deployed by ClickOnce.");

        public Version CurrentVersion { get; }
    }
}
