// Stand-in for Add-in Express (AddinExpress.MSO), which is on no registry: the types and members that
// AddinModule uses. The host (Program.cs) uses a control through Use, raising its event as Office would.
namespace AddinExpress.MSO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using Microsoft.Win32;

    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonOnActionSelected_EventHandler(object sender, IRibbonControl Control, string selectedId, int selectedIndex);
    public delegate void ADXClick_EventHandler(object sender);
    public delegate void ADXChange_EventHandler(object sender);
    public delegate void ADXHostActiveObject_EventHandler(object sender, object hostObj);

    /// <summary>The Office ribbons a control shows on; the add-in gives the number.</summary>
    public enum ADXRibbons { }
    /// <summary>The Office hosts the add-in supports; the add-in gives the number.</summary>
    public enum ADXOfficeHostApp { }
    public enum ADXMsoButtonState { adxMsoButtonUp, adxMsoButtonDown }
    public enum ADXMsoComboStyle { msoComboLabel }

    public interface IRibbonControl { string Id { get; } }

    public class ADXAddinModule : Component
    {
        public static ADXAddinModule CurrentInstance { get; internal set; }
        /// <summary>The host application's object, set when the host connects the add-in.</summary>
        public object HostApplication { get; internal set; }
        public string AddinName { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public virtual IContainer GetContainer() => null;
        public virtual void UninstallControls() { }

        /// <summary>Records under Excel's add-ins key that Excel loads t at its start, and from which assembly.</summary>
        public static void ADXRegister(Type t)
        {
            // Only the Office add-ins key is written here. Office finds a COM add-in listed there
            // by creating the COM class its ProgId names, and it reads no Assembly value. In this
            // stub, only Program.Start reads that path, to load the type.
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(Key(t)))
            {
                k.SetValue("LoadBehavior", 3);
                k.SetValue("Assembly", new Uri(t.Assembly.CodeBase).LocalPath);
            }
        }
        public static void ADXUnregister(Type t) => Registry.CurrentUser.DeleteSubKeyTree(Key(t), false);
        private static string Key(Type t) =>
            Microsoft.Office.Interop.Excel._Application.AddinsKey + @"\" + t.GetCustomAttribute<ProgIdAttribute>().Value;
    }

    /// <summary>A component of the add-in module; it adds itself to the container it is given.</summary>
    public class ADXComponent : Component
    {
        public ADXComponent(IContainer container) { container.Add(this); }
        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public Color ImageTransparentColor { get; set; }
        public List<ADXComponent> Controls { get; } = new List<ADXComponent>();
        /// <summary>Uses the control (item: a drop-down's item caption); false when there is no such use.</summary>
        public virtual bool Use(string item) => false;
        public override string ToString() => Caption + (Enabled ? ": enabled" : ": disabled");
    }

    public class ADXRibbonControl : ADXComponent, IRibbonControl
    {
        public ADXRibbonControl(IContainer container) : base(container) { }
        public string Id { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public string SuperTip { get; set; }
        public bool Pressed { get; set; }
    }
    public class ADXRibbonTab : ADXRibbonControl { public ADXRibbonTab(IContainer c) : base(c) { } }
    public class ADXRibbonGroup : ADXRibbonControl { public ADXRibbonGroup(IContainer c) : base(c) { } }
    public class ADXRibbonSeparator : ADXRibbonControl { public ADXRibbonSeparator(IContainer c) : base(c) { } }
    public class ADXRibbonItem : ADXRibbonControl { public ADXRibbonItem(IContainer c) : base(c) { } }

    public class ADXRibbonButton : ADXRibbonControl
    {
        public ADXRibbonButton(IContainer c) : base(c) { }
        public bool ToggleButton { get; set; }
        public event ADXRibbonOnAction_EventHandler OnClick;
        public override bool Use(string item)
        {
            if (ToggleButton) Pressed = !Pressed;
            OnClick?.Invoke(this, this, Pressed);
            return true;
        }
        public override string ToString() => base.ToString() + (!ToggleButton ? "" : Pressed ? ", pressed" : ", not pressed");
    }

    public class ADXRibbonCheckBox : ADXRibbonControl
    {
        public ADXRibbonCheckBox(IContainer c) : base(c) { }
        public event ADXRibbonOnAction_EventHandler OnClick;
        public override bool Use(string item)
        {
            Pressed = !Pressed;
            OnClick?.Invoke(this, this, Pressed);
            return true;
        }
        public override string ToString() => base.ToString() + (Pressed ? ", pressed" : ", not pressed");
    }

    public class ADXRibbonDropDown : ADXRibbonControl
    {
        public ADXRibbonDropDown(IContainer c) : base(c) { }
        public List<ADXRibbonItem> Items { get; } = new List<ADXRibbonItem>();
        public int SelectedItemIndex { get; set; }
        public string SizeString { get; set; }
        public event ADXRibbonOnActionSelected_EventHandler OnAction;
        public override bool Use(string item)
        {
            int i = Items.FindIndex(x => x.Caption == item);
            if (i < 0) return false;
            SelectedItemIndex = i;
            OnAction?.Invoke(this, this, Items[i].Id, i);
            return true;
        }
        public override string ToString() => base.ToString() + ", item " + Items[SelectedItemIndex].Caption;
    }

    public class ADXCommandBar : ADXComponent
    {
        public ADXCommandBar(IContainer c) : base(c) { }
        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
        public int UpdateCounter { get; set; }
    }

    public class ADXCommandBarControl : ADXComponent
    {
        public ADXCommandBarControl(IContainer container) : base(container) { }
        public string ControlTag { get; set; }
        public string TooltipText { get; set; }
        public int UpdateCounter { get; set; }
        public bool Temporary { get; set; }
    }

    public class ADXCommandBarButton : ADXCommandBarControl
    {
        public ADXCommandBarButton(IContainer c) : base(c) { }
        public ADXMsoButtonState State { get; set; }
        public event ADXClick_EventHandler Click;
        public override bool Use(string item)
        {
            Click?.Invoke(this);
            return true;
        }
        public override string ToString() => base.ToString() + ", " + State;
    }

    public class ADXCommandBarDropDownList : ADXCommandBarControl
    {
        public ADXCommandBarDropDownList(IContainer c) : base(c) { }
        public List<string> Items { get; } = new List<string>();
        /// <summary>1-based, as Office's; 0 is no item.</summary>
        public int ListIndex { get; set; }
        public int DropDownLines { get; set; }
        public int DropDownWidth { get; set; }
        public int Width { get; set; }
        public ADXMsoComboStyle Style { get; set; }
        public event ADXChange_EventHandler Change;
        public override bool Use(string item)
        {
            if (!Items.Contains(item)) return false;
            ListIndex = Items.IndexOf(item) + 1;
            Change?.Invoke(this);
            return true;
        }
        public override string ToString() => base.ToString() + ", item " + (ListIndex > 0 ? Items[ListIndex - 1] : "none");
    }

    public class ADXExcelAppEvents : Component
    {
        public ADXExcelAppEvents(IContainer container) { container.Add(this); }
        public event ADXHostActiveObject_EventHandler WorkbookActivate;
        internal void OnWorkbookActivate(object workbook) => WorkbookActivate?.Invoke(this, workbook);
    }
}
