/*
 * Formats and toggles views of the workbook's table sheets, meaning any worksheet whose cell A1
 * has a comment. On those sheets column A holds a row-type code, columns B and C hold row titles
 * for the two views, and data starts at column D. The constructor reads the active workbook once
 * to set the view flags, the fraction/percent mode and the decimal count shown in mainmod's
 * controls. The show/hide methods share the Checks list and showHideForm: DoShowHide must run
 * first, and the form's buttons then call FormOK, FormCancel, FormCheckAll or FormClearAll.
 * SetPctDecimals and the two view methods rewrite every table sheet and then update the stored
 * state and mainmod's flags.
 */
namespace BelvoLin
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Collections.Generic;
	using Excel = Microsoft.Office.Interop.Excel; 
    public class AddinLogic
	{
		/// <summary>
		/// Holds the first and last column numbers, both inclusive, of one selected area.
		/// </summary>
		public class NPair
		{	// used to store ranges for hide/show columns
			public int fc, lc;
			public NPair (int f, int l)
			{ fc = f; lc = l; }
		}

		/// <summary>
		/// The CheckBox is added to the form's Controls when constructed, so closing or disposing
		/// the form removes it; position and caption can only be written.
		/// </summary>
		public class clsCheck
		{
            // a checkbox with a "Key" to find the "row type" and a "Cap" to display that type's meaning
            // used by the show/hide form.
            private CheckBox ckbox;
			public int key;
			public clsCheck (Form form)
			{
                ckbox = new CheckBox();
                form.Controls.Add (ckbox);
                ckbox.Width = 300;
            }

            public bool Checked
            {
                get {  return ckbox.Checked;   }
                set { ckbox.Checked = value;  }
            }
            public int xpos { set { ckbox.Left = value; } }
            public int ypos { set { ckbox.Top = value; } }
            public string Cap { set { ckbox.Text = value; } }
        }
		/// <summary>
		/// Indexed by the row-type code in column A. Entry zero is empty, so DoShowHide rejects
		/// code 0, which is also what an unreadable cell converts to.
		/// </summary>
		private readonly string[] rtNames =
		{	"",                     // 0
			 "EBASE Row Option",    // 1
			"Frequency","Vert Pct","Cum Vert Pct","Aux Vert Pct","Aux Cum Vert Pct","Horiz Pct","Cum Horz Pct",	// 8
			 "INDEX Row Option Pct", "INDEX Row Option, Freq",			// 9, 10
			 "INDEX Col Option, Pct", "INDEX Col Option, Freq",		// 11, 12
			 "RINDEX Option, Pct","RINDEX Option, Freq",        		// 13, 14
			 "CINDEX Option, Pct","CINDEX Option, Freq",        		// 15, 16
			 "INDEX Table Option, Pct", "INDEX Table Option, Freq",   	// 17, 18
			 "Vert Rank, Freq","Horz Rank, Freq",                   	// 19, 20
			 "Vert Rank, Pct","Horz Rank, Pct",                     	// 21, 22
			 "Table Titles", "Column Titles",                       	// 23, 24
			 "Unknown Row Type 25", "Unknown Row Type 26",				// 25, 26
			 "MEAN Option T-Test",                                  	// 27
			 "NULL row qual",                                       	// 28
			 "Ind or Dep Sig Test;",                                	// 29
			 "Ind or Dep T-Test",                                   	// 30
			 "Unweighted Base Frequency",                           	// 31
			 "Unweighted Base Percent",                             	// 32
			 "Statistic",                                           	// 33
			 "Sig Test Pct Tag",                                    	// 34
			 "Weighted Base Frequency",                             	// 35
			 "Weighted Base Percent",                               	// 36 
			 "Column Group Titles",                                 	// 37
			 "Rows Between Tables",                                   	// 38
			 "Footer in Worksheet",                                 	// 39
			 "Unknown Row Type 40", "Unknown Row Type 41", "Unknown Row Type 42",  // 40, 41, 42
			 "Unknown Row Type 43", "Unknown Row Type 44"		// 43, 44
		};

		/// <summary>
		/// Row-type codes whose rows hold percentages; both the constructor and SetPctDecimals
		/// match column A against this list.
		/// </summary>
		private readonly int[] pctcodes =
		{	3,                       // pct row option
			4,                       // cum vert pct row option
			5,                       // aux vert pct row option
			6,                       // aux cum vert pct row option
			7,                       // horiz row option
			8,                       // cum horiz row option
			32,                      // unweighted percents
			36,                       // weighted percents
		};
        private List<NPair> colpairs;
		/// <summary>
		/// Stays null until DoShowHide creates it, so the form handlers and the Contains and
		/// FindCheck helpers need DoShowHide to have run.
		/// </summary>
		private List<clsCheck> Checks;
		private AddinModule mainmod = null;
        private Excel._Application oApp;
		private Excel.Workbook oBook;
        public ShowHideForm  showHideForm; 
        /// <summary>
        /// True means percent cells are formatted without a % sign; modformat appends % only when
        /// this is false.
        /// </summary>
        public bool bPctFrac = true;
		private int nPctDecimals = 0;
		private bool bPctFracEnabled = true;
		/// <summary>
		/// oBook is fixed to the workbook active at construction. chgct makes only the first table
		/// sheet set the toggle and view state, while the percent scan continues across sheets
		/// until one row yields a format.
		/// </summary>
		public AddinLogic(AddinModule amod)
		{	
			bool found = false;
			bool chgct = false;
			mainmod = amod;
			oApp = mainmod.ExcelApp;
			oBook = oApp.ActiveWorkbook;
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable (olws)) continue;
                if (!chgct)
                {   string sigline = GetUncleSig(olws);
                    // The A1 comment text is read from index 15; its character there decides
                    // whether the fraction/percent toggle is enabled. A shorter signature is
                    // padded with spaces, so its toggle is disabled.
                    sigline = sigline.PadRight(16).Substring(15);
                    if (sigline[0] == '1') bPctFracEnabled = true;
                    else bPctFracEnabled = false;
                    mainmod.adxPctFracCheckBox.Enabled = bPctFracEnabled;
                    mainmod.pctFracCmdBarButton.Enabled = bPctFracEnabled;

					// check wheter Flex view or print view
					Excel.Range temp = olws.Columns["C", Missing.Value] as Excel.Range;
					bool bc = (bool)temp.EntireColumn.Hidden;
					mainmod.bPrintViewPressed = !bc;
					mainmod.bFlexViewPressed = bc;
					mainmod.bPrintViewEnabled = bc;
                    mainmod.bFlexViewEnabled = !bc;
					chgct = true;
                }
                // find first percent row and get decimal count
                Excel.Range wholerange = olws.UsedRange;
				int rows = wholerange.Rows.Count;
				for (int i = 0; i < rows; i++)
				{	Excel.Range currrow = (Excel.Range)wholerange.Rows[i+1, Missing.Value];
					Excel.Range cr = (Excel.Range)currrow.Cells[1, Missing.Value];	
					int rowtype;
					// A value that cannot be converted shows its message and counts as type 0,
					// which is not a percent code, so the row is skipped.
					try  {rowtype = Convert.ToInt32(cr.Value);}
					catch (Exception e)  {rowtype = 0; MessageBox.Show(e.Message);}
					bool found1 = false;
					for (int j = 0; j < pctcodes.Length; j++)
					{	if (pctcodes[j] != rowtype) continue;
						found1 = true;
						break;
					}
					if (!found1) continue;
					// rowtype is a percent type
					// get column 1 format
					Excel.Range c = wholerange.get_Range(wholerange.Cells[i + 1, 4], 
                        wholerange.Cells[i + 1, 4]);
					string fmtd = (string)c.NumberFormat;
					int idx = fmtd.IndexOf('%');    // if % is present, percent is not displayed as fraction
					if (idx >= 0)
					{	// set boolean for checkbox
						bPctFrac = false;
						fmtd = fmtd.Substring(0,idx);				// remove the % from string
					} 
					else
					{	if (fmtd == "General" || fmtd == "@") continue;				 // skip obviously wrong formats
						else bPctFrac = true;
					}
					// Example: "0.00%" has % at index 4, so bPctFrac becomes false and fmtd
					// "0.00"; '.' at index 1 gives 4 - 1 - 1 = 2 decimals. "0" has no dot, giving
					// 0.
					idx = fmtd.IndexOf('.');
					int ndec;
					if (idx == -1) ndec = 0; else ndec = fmtd.Length -idx - 1;
					nPctDecimals = ndec;
					found = true;
					break;
				}
				// If no percent row is found anywhere, the defaults of zero decimals and fraction
				// mode are pushed to the controls.
				if (found) break;
			}
			mainmod.decDropDown.SelectedItemIndex = nPctDecimals;
			mainmod.adxPctFracCheckBox.Pressed = bPctFrac;
			// This list index is set one higher than the drop-down's index for the same decimal
			// count.
			mainmod.pctDecimals.ListIndex = nPctDecimals + 1;
			mainmod.pctFracCmdBarButton.State = 
				bPctFrac? AddinExpress.MSO.ADXMsoButtonState.adxMsoButtonDown :
				AddinExpress.MSO.ADXMsoButtonState.adxMsoButtonUp;
		}
		/// <summary>
		/// Falls back to the currently active workbook only when none was captured; returns false
		/// after a message if there is still none.
		/// </summary>
		private bool CheckWorkbook ()
		{
			if (oBook == null)
			{	oBook = oApp.ActiveWorkbook;
				if (oBook == null) 
				{ MessageBox.Show("This procedure requires an open Workbook", 
					"", MessageBoxButtons.OK); return false; }
			}
			return true;
		}

		public void UnhideAllColumns ()
		{
			// Only columns from D to the last used column are unhidden, so the view columns A to C
			// keep their state.
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable(olws)) continue;
				Excel.Range wholerange = olws.UsedRange;
				int cols = wholerange.Columns.Count;
				Excel.Range rng = wholerange.get_Range(wholerange.Cells[1, 4], 
					 wholerange.Cells[1, cols]);
				rng.EntireColumn.Hidden = false;
			}
		}	// end UnhideAllColumns

        public void HideSelectionColumns()
        {
			if (!CheckWorkbook()) return;
			colpairs = new List<NPair>();
			Excel.Range sel = oApp.Selection as Excel.Range;
			// Each area of a multi-area selection becomes one span; for example, selecting B2:D5
			// and F1 gives the pairs (2,4) and (6,6).
			foreach (Excel.Range rg in sel.Areas)
			{	Excel.Range crg = rg.Columns;
				int fc = crg.Column;
				int lc = fc + crg.Count - 1;
				colpairs.Add(new NPair(fc, lc));
			}
			// Spans come from the active sheet's selection but are applied by column number to
			// every table sheet.
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable (olws)) continue;
				foreach (NPair ranges in colpairs)
				{	int fc = ranges.fc;
					int lc = ranges.lc;
				Excel.Range pr = olws.get_Range(olws.Cells[1, fc], 
						   olws.Cells[1, lc]).EntireColumn;
						pr.Hidden = true;
				}
				
			}
		}	// end HideSelectionColumns
		
		/// <summary>
		/// A false endec or ebPct keeps the stored value for that setting, so SetPctDecimals(3,
		/// false, true, true) keeps the current decimals and switches to fraction mode. The stored
		/// values are updated afterwards so later calls start from the new state.
		/// </summary>
		public void SetPctDecimals (int ndec, bool endec, bool bPct, bool ebPct)
		{
			// "private" args reflect the forms, which is what we really want to do ...
			// it's expensive, but it's the easiest to use.
			if (!CheckWorkbook()) return;
			if (!endec) ndec = nPctDecimals;
			if (!ebPct) bPct = bPctFrac;
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable (olws)) continue;
				Excel.Range wholerange = olws.UsedRange;
				int rows = wholerange.Rows.Count;
				int cols = wholerange.Columns.Count;
				for (int i = 0; i < rows; i++)
				{	Excel.Range currrow = (Excel.Range)wholerange.Rows[i+1, Missing.Value];
					Excel.Range cr = (Excel.Range)currrow.Cells[1, Missing.Value];
					int rowtype;
					try  {rowtype = Convert.ToInt32(cr.Value);}
					catch (Exception e)  {rowtype = 0; MessageBox.Show(e.Message);}
					bool found1 = false;
					for (int j = 0; j < pctcodes.Length; j++)
					{	if (pctcodes[j] != rowtype) continue;
						found1 = true;
						break;
					}
					if (!found1) continue;
					// rowtype is a percent type
					// change column 1 format
					Excel.Range rng = wholerange.get_Range(wholerange.Cells[i + 1, 4], 
						wholerange.Cells[i + 1, cols]);
					rng.NumberFormat = modformat(ndec, bPct);
				}
			}
			nPctDecimals = ndec;
			bPctFrac = bPct;
		}

		/// <summary>
		/// Example: nd = 2 with bPct false gives "0.00%"; nd = 0 with bPct true gives "0". A
		/// negative nd adds no decimals.
		/// </summary>
		private string modformat (int nd, bool bPct)
		{	// construct new text for NumberFormat
			string dfs = "0";
			if (nd > 0) dfs += ".";
			for (int i=0; i < nd; i++) dfs += "0";
			if (!bPct) dfs += "%";
			return dfs;	   // "0.00" or "0.0"  or "0", or "0%" or "0.0%", as needed
		}
		/// <summary>
		/// Builds one checkbox per distinct row type found on all table sheets. A box starts
		/// checked if the first row of that type seen is visible. Any invalid type is reported per
		/// row, and after that sheet's scan the form is disposed and nothing is shown.
		/// </summary>
		public void DoShowHide()
		{
			if (!CheckWorkbook()) return;
			Checks = new List<clsCheck>();
			showHideForm = new ShowHideForm(this);
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{ if (!IsUncleTable(olws)) continue;
				int rows = olws.UsedRange.Rows.Count;
				bool probleme = false;
				for (int i = 0; i < rows; i++)
				{	Excel.Range currrow = (Excel.Range)olws.Rows[i+1, Missing.Value];
			        Excel.Range cr = (Excel.Range)currrow.Cells[1, Missing.Value];
					int rowtype;
			        try  {rowtype = Convert.ToInt32(cr.Value);}
			        catch (Exception) {rowtype = 0; }  // throw away the error for now
			        if (!(rowtype > 0 && rowtype < rtNames.Length) || rtNames[rowtype] == "") 
					{	string s = string.Format("Row {0}: Invalid or unknown row type",i+1);
						MessageBox.Show(s);
						probleme = true;
						continue;
					}
					// uncleTemplate Workbooks could each have different numbers, so
			        // create a check for each pre-existing row type, if it doesn't already exist
			        if (Contains(rowtype)) continue;
			        clsCheck ck = new clsCheck(showHideForm);
			        ck.key = rowtype;
			        ck.Checked = !(bool)currrow.Hidden;
			        ck.Cap = rtNames[rowtype];
			        Checks.Add(ck);
				}
				if (probleme) 
				{	MessageBox.Show("Can not display show/hide dialog because of errors");
					showHideForm.Dispose();
					return;
				}
			}
			// superimpose what is checked onto the form
			int ypos = 10;
			int xpos = 50;
			foreach (clsCheck acks in Checks)
			{	acks.ypos = ypos;
				acks.xpos = xpos;
				ypos += 30;
			}
			showHideForm.shFormOK.Top = ypos;
			showHideForm.shFormCancel.Top = ypos;
			showHideForm.shFormCheckAll.Top = ypos;
			showHideForm.shFormClearAll.Top = ypos;
			int showformwidth  = showHideForm.ClientSize.Width;
			showHideForm.ClientSize = new System.Drawing.Size(showformwidth, 
				ypos + showHideForm.shFormOK.Height + 10);
			// Blocks until the form closes; the form's buttons call back into FormOK, FormCancel,
			// FormCheckAll and FormClearAll.
			showHideForm.ShowDialog();
		}
		/// <summary>
		/// A row of a type with no checkbox keeps its hidden state. Screen updating is off so Excel
		/// does not redraw after each row change.
		/// </summary>
		public void FormOK()
		{
			// toggle hidden state of rows, using grid to check state of each box
			oApp.ScreenUpdating = false;
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable (olws)) continue;
				int rows = olws.UsedRange.Rows.Count;
				for (int i = 0; i < rows; i++)
				{	Excel.Range currrow = (Excel.Range)olws.Rows[i+1, Missing.Value];
			        Excel.Range cr = (Excel.Range)currrow.Cells[1, Missing.Value];
			        int rowtype = System.Convert.ToInt32(cr.Value);
					if (rowtype > 0 && rowtype < 40)
					{	clsCheck cc = FindCheck (rowtype);
						if (cc != null) currrow.Hidden = !cc.Checked;
					}
				}
			}
			oApp.ScreenUpdating = true;
			showHideForm.Visible = false;
			showHideForm.Dispose();
		}

		/// <summary>
		/// Closes the form without touching any row, so the sheets keep their current hidden
		/// states.
		/// </summary>
		public void FormCancel ()		
		{
			showHideForm.Visible = false;
			showHideForm.Dispose();
		}
		/// <summary>
		/// Only changes the boxes; sheets change when FormOK runs.
		/// </summary>
		public void FormClearAll ()
		{
			foreach (clsCheck aCk in Checks) aCk.Checked = false;
		}
		public void FormCheckAll ()
		{
			foreach (clsCheck aCk in Checks) aCk.Checked = true;
		}
        /// <summary>
        /// Returns the A1 comment's text, the signature the constructor inspects, or null when
        /// there is no comment.
        /// </summary>
        private string GetUncleSig (Microsoft.Office.Interop.Excel.Worksheet w)
        {	// uncle's template was modified to contain a cell comment.  
			// Original templates will return null here.
			Microsoft.Office.Interop.Excel.Comment  cmt = 
                w.get_Range( "A1", Missing.Value).Comment;
            if (cmt == null) return null;
            return cmt.Text(Missing.Value, Missing.Value, Missing.Value);
        }
        /// <summary>
        /// Any comment on A1 qualifies, whatever its text.
        /// </summary>
        private bool IsUncleTable(Microsoft.Office.Interop.Excel.Worksheet w)
        {
            string checktitle = GetUncleSig(w);
            if (checktitle == null) return false;
            return true;
        }
		/// <summary>
		/// If the selection is not a cell range, rg is null and reading its count throws, so the
		/// method returns silently. SpecialCells narrows the copy to visible cells, leaving rows
		/// hidden by the show/hide form out of the clipboard.
		/// </summary>
		public void CopyVisible ()
		{	// copy the selected cells in a form that can be easily used in word, ppoint, etc.
			if (!CheckWorkbook()) return;
			// exit of no selection
			Excel.Range rg;
			int cells;
			try 
			{rg = oApp.Selection as Excel.Range;
			cells = rg.Cells.Count;
			}
			catch (Exception){return;}
			if (cells ==1 ) return;		// exit if only one cell selected
			rg = rg.SpecialCells(Microsoft.Office.Interop.Excel.XlCellType.xlCellTypeVisible); 
			try
			{	rg.Copy(Missing.Value);
			} catch (Exception) 
			{ 
				string s = "Your selection could not be copied because Excel can not ";
				s += "work with portions of merged cells.  Change your selection so it does not ";
				s += "include row titles or switch to Flex View where the row titles are not merged.";
				MessageBox.Show(s);
			}
		}

		/// <summary>
		/// Pastes the clipboard at the active sheet's current selection; any failure is silently
		/// ignored.
		/// </summary>
		public void Paste ()
		{	// paste into the selected cell
			if (!CheckWorkbook()) return;
			Excel.Worksheet osh = oBook.ActiveSheet as Excel.Worksheet;
			try {
				osh.Paste(Missing.Value, Missing.Value);
			} catch (Exception) {}
		}

		/// <summary>
		/// Hides columns A and B and shows C on every table sheet. The flags leave FlexView as the
		/// enabled switch and turn off copy-visible.
		/// </summary>
		public void PrintView ()
		{	// show short contents
			if (!CheckWorkbook()) return;		
			oApp.ScreenUpdating = false;
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable (olws)) continue;
				Excel.Range rg = (Excel.Range)olws.Columns["A:B", Missing.Value];
				rg.EntireColumn.Hidden = true;
				rg = (Excel.Range)olws.Columns["C", Missing.Value];
				rg.EntireColumn.Hidden = false;
			}
			mainmod.bPrintViewPressed = true;
			mainmod.bFlexViewPressed = false;
			mainmod.bPrintViewEnabled = false;
			mainmod.bFlexViewEnabled = true;
			mainmod.bCopyVisibleEnabled = false;
			oApp.ScreenUpdating = true;
		}
		/// <summary>
		/// Hides A and C and shows B, so column A's row-type codes stay hidden in both views.
		/// Copy-visible is enabled here only.
		/// </summary>
		public void FlexView ()
		{
			if (!CheckWorkbook()) return;
			oApp.ScreenUpdating = false;
			foreach (Excel.Worksheet olws in oBook.Worksheets)
			{	if (!IsUncleTable (olws)) continue;
				Excel.Range rg = (Excel.Range)olws.Columns["A", Missing.Value];				
				rg.EntireColumn.Hidden = true;
				rg = (Excel.Range)olws.Columns["B", Missing.Value];
				rg.EntireColumn.Hidden = false;
				rg = (Excel.Range)olws.Columns["C", Missing.Value];
				rg.EntireColumn.Hidden = true;
			}
			mainmod.bPrintViewPressed = false;
			mainmod.bFlexViewPressed = true;
			mainmod.bPrintViewEnabled = true;
			mainmod.bFlexViewEnabled = false;
			mainmod.bCopyVisibleEnabled = true;
			oApp.ScreenUpdating = true;			
		}
		/// <summary>
		/// Used by DoShowHide to keep keys unique, so FindCheck has at most one match to return.
		/// </summary>
		private bool Contains (int key)
		{
			foreach (clsCheck ck in Checks) if (ck.key == key) return true;
			return	false;
		}
		/// <summary>
		/// Returns null for a row type that has no checkbox, which FormOK treats as leaving that
		/// row alone.
		/// </summary>
		private clsCheck FindCheck (int v)
		{
			foreach (clsCheck ck in Checks) if (ck.key == v) return ck;
			return null;
		}
	}	// end AddinLogic class
    
	

}	// end namespace
