using AddinExpress.MSO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace BelvoLin {
    [ProgId("BelvoLin.AddinModule")]
    [Guid("F151A79D-B4A7-4B52-B2D8-08C5E0506478")]
    public class AddinModule : ADXAddinModule {
        public AddinModule() {
            InitializeComponent();
        }
        #region  Component Designer generated code
        private ADXRibbonTab adxUncleRibbonTab;
        private ADXRibbonGroup adxUncleRibbonGroup;
        private ADXRibbonButton adxShowHideButton;
        private ADXRibbonButton adxCopyVisibleRowsButton;
        public ADXRibbonButton adxPrintViewButton;
        public ADXRibbonButton adxFlexViewButton;
        private ADXCommandBar UncleCommandBar;
        private ADXCommandBarButton adxShowHideCBButton;
        private ADXCommandBarButton adxCopyVisibleCBButton;
        private ADXCommandBarButton adxPrintViewCBButton;
        private ADXCommandBarButton adxFlexViewCBButton;
        private ADXRibbonButton adxPasteButton;
        private ADXRibbonSeparator adxRibbonSeparator1;
        public ADXRibbonDropDown decDropDown;
        public ADXRibbonItem dec_3;
        private ADXRibbonItem dec_0;
        private ADXRibbonItem dec_1;
        private ADXRibbonItem dec_2;
        public ADXCommandBarDropDownList pctDecimals;
        private ADXRibbonSeparator adxRibbonSeparator2;
        private ADXRibbonButton adxHideColumnsButton;
        private ADXCommandBarButton hideColumnsButton;
        private ADXRibbonButton unhideColumnsButton;
        private ADXCommandBarButton unhideColumnsCmdBarButton;
        public ADXRibbonCheckBox adxPctFracCheckBox;
        public ADXCommandBarButton pctFracCmdBarButton;
        private ADXExcelAppEvents adxExcelEvents;
        private System.ComponentModel.IContainer components;
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.adxUncleRibbonTab = new AddinExpress.MSO.ADXRibbonTab(this.components);
            this.adxUncleRibbonGroup = new AddinExpress.MSO.ADXRibbonGroup(this.components);
            this.adxShowHideButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxCopyVisibleRowsButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxPasteButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxRibbonSeparator1 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxPrintViewButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxFlexViewButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.decDropDown = new AddinExpress.MSO.ADXRibbonDropDown(this.components);
            this.dec_0 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.dec_1 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.dec_2 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.dec_3 = new AddinExpress.MSO.ADXRibbonItem(this.components);
            this.adxRibbonSeparator2 = new AddinExpress.MSO.ADXRibbonSeparator(this.components);
            this.adxHideColumnsButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.unhideColumnsButton = new AddinExpress.MSO.ADXRibbonButton(this.components);
            this.adxPctFracCheckBox = new AddinExpress.MSO.ADXRibbonCheckBox(this.components);
            this.UncleCommandBar = new AddinExpress.MSO.ADXCommandBar(this.components);
            this.adxShowHideCBButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxCopyVisibleCBButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxPrintViewCBButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxFlexViewCBButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.hideColumnsButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.unhideColumnsCmdBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.pctDecimals = new AddinExpress.MSO.ADXCommandBarDropDownList(this.components);
            this.pctFracCmdBarButton = new AddinExpress.MSO.ADXCommandBarButton(this.components);
            this.adxExcelEvents = new AddinExpress.MSO.ADXExcelAppEvents(this.components);
        	// 
        	// adxUncleRibbonTab
        	// 
            this.adxUncleRibbonTab.Caption = "Uncle";
            this.adxUncleRibbonTab.Controls.Add(this.adxUncleRibbonGroup);
            this.adxUncleRibbonTab.Id = "adxRibbonTab_8b896942681f48c48758159c1c70494d";
            this.adxUncleRibbonTab.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
        	// 
        	// adxUncleRibbonGroup
        	// 
            this.adxUncleRibbonGroup.Caption = "                  Flex Options             " + "1.0.7";
            this.adxUncleRibbonGroup.Controls.Add(this.adxShowHideButton);
            this.adxUncleRibbonGroup.Controls.Add(this.adxCopyVisibleRowsButton);
            this.adxUncleRibbonGroup.Controls.Add(this.adxPasteButton);
            this.adxUncleRibbonGroup.Controls.Add(this.adxRibbonSeparator1);
            this.adxUncleRibbonGroup.Controls.Add(this.adxPrintViewButton);
            this.adxUncleRibbonGroup.Controls.Add(this.adxFlexViewButton);
            this.adxUncleRibbonGroup.Controls.Add(this.decDropDown);
            this.adxUncleRibbonGroup.Controls.Add(this.adxRibbonSeparator2);
            this.adxUncleRibbonGroup.Controls.Add(this.adxHideColumnsButton);
            this.adxUncleRibbonGroup.Controls.Add(this.unhideColumnsButton);
            this.adxUncleRibbonGroup.Controls.Add(this.adxPctFracCheckBox);
            this.adxUncleRibbonGroup.Id = "adxRibbonGroup_3be20e76da154eab94779200714b9ebe";
            this.adxUncleRibbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxUncleRibbonGroup.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
        	// 
        	// adxShowHideButton
        	// 
            this.adxShowHideButton.Caption = "Show/Hide Rows";
            this.adxShowHideButton.Id = "adxRibbonButton_877004b276614d14ba518005c0517d25";
            this.adxShowHideButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxShowHideButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxShowHideButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxShowHideButton_OnClick);
        	// 
        	// adxCopyVisibleRowsButton
        	// 
            this.adxCopyVisibleRowsButton.Caption = "Copy Visible Rows";
            this.adxCopyVisibleRowsButton.Id = "adxRibbonButton_af00bfee2e724a87b5bb34883625df88";
            this.adxCopyVisibleRowsButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCopyVisibleRowsButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxCopyVisibleRowsButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxCopyVisibleRowsButton_OnClick);
        	// 
        	// adxPasteButton
        	// 
            this.adxPasteButton.Caption = "Paste";
            this.adxPasteButton.Id = "adxRibbonButton_2031cc4928bb4cf4a0e2d8ff767f4ca0";
            this.adxPasteButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxPasteButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxPasteButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxPasteButton_OnClick);
        	// 
        	// adxRibbonSeparator1
        	// 
            this.adxRibbonSeparator1.Id = "adxRibbonSeparator_4e798f8e559f48f489f1ebca45339765";
            this.adxRibbonSeparator1.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
        	// 
        	// adxPrintViewButton
        	// 
            this.adxPrintViewButton.Caption = "Print View";
            this.adxPrintViewButton.Id = "adxRibbonButton_8ed3f0ff679f4a659364dd9ce32b9713";
            this.adxPrintViewButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxPrintViewButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxPrintViewButton.ToggleButton = true;
            this.adxPrintViewButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxPrintViewButton_OnClick);
        	// 
        	// adxFlexViewButton
        	// 
            this.adxFlexViewButton.Caption = "Flex View";
            this.adxFlexViewButton.Id = "adxRibbonButton_e6f13e54efd74ad79dc6eec71eabafda";
            this.adxFlexViewButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxFlexViewButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxFlexViewButton.ToggleButton = true;
            this.adxFlexViewButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxFlexViewButton_OnClick);
        	// 
        	// decDropDown
        	// 
            this.decDropDown.Caption = "Dec";
            this.decDropDown.Id = "adxRibbonDropDown_7d3cf98f058844e3b0e70a9ee8e030e7";
            this.decDropDown.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.decDropDown.Items.Add(this.dec_0);
            this.decDropDown.Items.Add(this.dec_1);
            this.decDropDown.Items.Add(this.dec_2);
            this.decDropDown.Items.Add(this.dec_3);
            this.decDropDown.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.decDropDown.SelectedItemIndex = 0;
            this.decDropDown.SizeString = "ww";
            this.decDropDown.SuperTip = "Set decimal places to display for percentages in all worksheets";
            this.decDropDown.OnAction += new AddinExpress.MSO.ADXRibbonOnActionSelected_EventHandler(this.decDropDown_OnAction);
        	// 
        	// dec_0
        	// 
            this.dec_0.Caption = "0";
            this.dec_0.Id = "dec_0";
            this.dec_0.ImageTransparentColor = System.Drawing.Color.Transparent;
        	// 
        	// dec_1
        	// 
            this.dec_1.Caption = "1";
            this.dec_1.Id = "dec_1";
            this.dec_1.ImageTransparentColor = System.Drawing.Color.Transparent;
        	// 
        	// dec_2
        	// 
            this.dec_2.Caption = "2";
            this.dec_2.Id = "dec_2";
            this.dec_2.ImageTransparentColor = System.Drawing.Color.Transparent;
        	// 
        	// dec_3
        	// 
            this.dec_3.Caption = "3";
            this.dec_3.Id = "dec_3";
            this.dec_3.ImageTransparentColor = System.Drawing.Color.Transparent;
        	// 
        	// adxRibbonSeparator2
        	// 
            this.adxRibbonSeparator2.Id = "adxRibbonSeparator_1ade56e1f05447fb98a7da89aa2bd3ee";
            this.adxRibbonSeparator2.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
        	// 
        	// adxHideColumnsButton
        	// 
            this.adxHideColumnsButton.Caption = "Hide Columns";
            this.adxHideColumnsButton.Id = "adxRibbonButton_5d9bdc8cd13a4c7aaf57e2fcd1c68c15";
            this.adxHideColumnsButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxHideColumnsButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxHideColumnsButton.SuperTip = "Hide all columns of the current selection in all worksheets";
            this.adxHideColumnsButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxHideColumnsButton_OnClick);
        	// 
        	// unhideColumnsButton
        	// 
            this.unhideColumnsButton.Caption = "Unhide Cols";
            this.unhideColumnsButton.Id = "adxRibbonButton_7d5f5c7da674470bb5a0ee551c2138f0";
            this.unhideColumnsButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.unhideColumnsButton.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.unhideColumnsButton.SuperTip = "Unhide all hidden columns on all worksheets";
            this.unhideColumnsButton.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.unhideColumnsButton_OnClick);
        	// 
        	// adxPctFracCheckBox
        	// 
            this.adxPctFracCheckBox.Caption = "Pct as Fraction";
            this.adxPctFracCheckBox.Id = "adxRibbonCheckBox_e535ca2f62574758899541f6a26dc339";
            this.adxPctFracCheckBox.Ribbons = ((AddinExpress.MSO.ADXRibbons)(524288));
            this.adxPctFracCheckBox.SuperTip = "Express percents as decimal fractions";
            this.adxPctFracCheckBox.OnClick += new AddinExpress.MSO.ADXRibbonOnAction_EventHandler(this.adxPctFracCheckBox_OnClick);
        	// 
        	// UncleCommandBar
        	// 
            this.UncleCommandBar.CommandBarName = "UncleCommandBar";
            this.UncleCommandBar.CommandBarTag = "a7a2a6ff-6692-4606-9657-2857651882dd";
            this.UncleCommandBar.Controls.Add(this.adxShowHideCBButton);
            this.UncleCommandBar.Controls.Add(this.adxCopyVisibleCBButton);
            this.UncleCommandBar.Controls.Add(this.adxPrintViewCBButton);
            this.UncleCommandBar.Controls.Add(this.adxFlexViewCBButton);
            this.UncleCommandBar.Controls.Add(this.hideColumnsButton);
            this.UncleCommandBar.Controls.Add(this.unhideColumnsCmdBarButton);
            this.UncleCommandBar.Controls.Add(this.pctDecimals);
            this.UncleCommandBar.Controls.Add(this.pctFracCmdBarButton);
            this.UncleCommandBar.UpdateCounter = 5;
        	// 
        	// adxShowHideCBButton
        	// 
            this.adxShowHideCBButton.Caption = "Show/Hide Rows";
            this.adxShowHideCBButton.ControlTag = "90230aad-67e3-4a37-b27b-d4dbdbd5980e";
            this.adxShowHideCBButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxShowHideCBButton.Temporary = true;
            this.adxShowHideCBButton.UpdateCounter = 5;
            this.adxShowHideCBButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxShowHideCBButton_Click);
        	// 
        	// adxCopyVisibleCBButton
        	// 
            this.adxCopyVisibleCBButton.Caption = "Copy Visible";
            this.adxCopyVisibleCBButton.ControlTag = "9e231deb-7116-4332-be92-f2d2a5776255";
            this.adxCopyVisibleCBButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxCopyVisibleCBButton.Temporary = true;
            this.adxCopyVisibleCBButton.UpdateCounter = 5;
            this.adxCopyVisibleCBButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxCopyVisibleCBButton_Click);
        	// 
        	// adxPrintViewCBButton
        	// 
            this.adxPrintViewCBButton.Caption = "Print View";
            this.adxPrintViewCBButton.ControlTag = "5464a810-541f-48b3-9552-85d163dbe04e";
            this.adxPrintViewCBButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxPrintViewCBButton.Temporary = true;
            this.adxPrintViewCBButton.UpdateCounter = 6;
            this.adxPrintViewCBButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxPrintViewCBButton_Click);
        	// 
        	// adxFlexViewCBButton
        	// 
            this.adxFlexViewCBButton.Caption = "Flex View";
            this.adxFlexViewCBButton.ControlTag = "b5a3a8f8-eea5-43f7-9ba7-8a3a92f9848a";
            this.adxFlexViewCBButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.adxFlexViewCBButton.Temporary = true;
            this.adxFlexViewCBButton.UpdateCounter = 5;
            this.adxFlexViewCBButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.adxFlexViewCBButton_Click);
        	// 
        	// hideColumnsButton
        	// 
            this.hideColumnsButton.Caption = "Hide Cols";
            this.hideColumnsButton.ControlTag = "e3c2ddf1-941a-478e-98d6-39001d46567c";
            this.hideColumnsButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.hideColumnsButton.TooltipText = "Hide columns in the current selection on all worksheets";
            this.hideColumnsButton.UpdateCounter = 5;
            this.hideColumnsButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.hideColumnsButton_Click);
        	// 
        	// unhideColumnsCmdBarButton
        	// 
            this.unhideColumnsCmdBarButton.Caption = "Unhide Cols";
            this.unhideColumnsCmdBarButton.ControlTag = "04d1147e-4b7c-47cb-b1c0-541fa32e833c";
            this.unhideColumnsCmdBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.unhideColumnsCmdBarButton.TooltipText = "Unhide all hidden columns in all worksheets";
            this.unhideColumnsCmdBarButton.UpdateCounter = 7;
            this.unhideColumnsCmdBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.unhideColumnsCmdBarButton_Click);
        	// 
        	// pctDecimals
        	// 
            this.pctDecimals.Caption = "Dec";
            this.pctDecimals.ControlTag = "0f00c647-6405-4234-91d4-14d62714ddc0";
            this.pctDecimals.DropDownLines = 4;
            this.pctDecimals.DropDownWidth = 40;
            this.pctDecimals.Items.AddRange(new string[] {
                    "0",
                    "1",
                    "2",
                    "3"});
            this.pctDecimals.Style = AddinExpress.MSO.ADXMsoComboStyle.msoComboLabel;
            this.pctDecimals.TooltipText = "Set percent decimal places for all worksheets";
            this.pctDecimals.UpdateCounter = 17;
            this.pctDecimals.Width = 80;
            this.pctDecimals.Change += new AddinExpress.MSO.ADXChange_EventHandler(this.pctDecimals_Change);
        	// 
        	// pctFracCmdBarButton
        	// 
            this.pctFracCmdBarButton.Caption = "Pct/Frac";
            this.pctFracCmdBarButton.ControlTag = "71e79b73-0f01-4355-aadf-10d0e263e735";
            this.pctFracCmdBarButton.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.pctFracCmdBarButton.UpdateCounter = 17;
            this.pctFracCmdBarButton.Click += new AddinExpress.MSO.ADXClick_EventHandler(this.pctFracCmdBarButton_Click);
        	// 
        	// adxExcelEvents
        	// 
            this.adxExcelEvents.WorkbookActivate += new AddinExpress.MSO.ADXHostActiveObject_EventHandler(this.adxExcelEvents_WorkbookActivate);
        	// 
        	// AddinModule
        	// 
            this.AddinName = "BelvoLin";
            this.SupportedApps = ((AddinExpress.MSO.ADXOfficeHostApp)(1));
        }
        
        #endregion
        
        private AddinLogic alogic;
        
        public override IContainer GetContainer() {
            if (components == null)
                components = new Container();
            return components;
        }
        [ComRegisterFunction()]
        public static void AddinRegister(Type t) {
            ADXRegister(t);
        }
        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t) {
            ADXUnregister(t);
        }
        public override void UninstallControls() {
            base.UninstallControls();
        }
        public static AddinModule CurrentInstance {
            get {
                return AddinExpress.MSO.ADXAddinModule.CurrentInstance as AddinModule;
            }
        }
        public Microsoft.Office.Interop.Excel._Application ExcelApp {
            get {
                return HostApplication as Microsoft.Office.Interop.Excel._Application;
            }
        }
        
        private void adxShowHideButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.DoShowHide();
        }
        
        private void adxCopyVisibleRowsButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.CopyVisible();
        }
        
        public bool bCopyVisibleEnabled {
        	set {
        		adxCopyVisibleCBButton.Enabled = value;
        	}
        }
        
        private void adxPrintViewButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.PrintView();
        }
        
        public bool bPrintViewEnabled {
        	set {
				adxPrintViewButton.Enabled = value;
			}
        }
        
        public bool bPrintViewPressed {
        	set {
				adxPrintViewButton.Pressed = value;
			}
        }
        
        private void adxFlexViewButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.FlexView();
        }
        
        public bool bFlexViewEnabled {
        	set {
        		adxFlexViewButton.Enabled = value;
        	}
        }
        
        public bool bFlexViewPressed {
        	set {
        		adxFlexViewButton.Pressed = value;
        	}
        }
        
        private void adxShowHideCBButton_Click(object sender) {
            alogic?.DoShowHide();
        }
        
        private void adxCopyVisibleCBButton_Click(object sender) {
            alogic?.CopyVisible();
        }
        
        private void adxPasteButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.Paste();
        }
        
        private void adxPrintViewCBButton_Click(object sender) {
            alogic?.PrintView();
        }
        
        private void adxFlexViewCBButton_Click(object sender) {
            alogic?.FlexView();
        }
        
        private void adxExcelEvents_WorkbookActivate(object sender, object hostObj) {
			alogic = new AddinLogic(this);
        }
        
        private void decDropDown_OnAction(object sender, IRibbonControl Control, string selectedId, int selectedIndex) {
        	alogic?.SetPctDecimals(selectedIndex, true, false, false);
        }
        
        private void adxPctFracCheckBox_OnClick(object sender, IRibbonControl control, bool pressed) {
			alogic?.SetPctDecimals(0, false, pressed, true);
        }
        
        private void pctFracCmdBarButton_Click(object sender) {
			if (alogic == null) return;
			alogic.SetPctDecimals(0, false, !alogic.bPctFrac, true);
			pctFracCmdBarButton.State = alogic.bPctFrac ? ADXMsoButtonState.adxMsoButtonDown : ADXMsoButtonState.adxMsoButtonUp;
        }
        
        private void pctDecimals_Change(object sender) {
			ADXCommandBarDropDownList dd = sender as ADXCommandBarDropDownList;
			alogic?.SetPctDecimals(dd.ListIndex - 1, true, false, false);
        }
        
        private void adxHideColumnsButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.HideSelectionColumns();
        }
        
        private void hideColumnsButton_Click(object sender) {
            alogic?.HideSelectionColumns();
        }
        
        private void unhideColumnsButton_OnClick(object sender, IRibbonControl control, bool pressed) {
            alogic?.UnhideAllColumns();
        }
        
        private void unhideColumnsCmdBarButton_Click(object sender) {
            alogic?.UnhideAllColumns();
        }
    }
}
