/*
 * Lets the user build or edit a Revit fill pattern, preview it, and pick an action: create, copy,
 * modify, delete or the alternate action. The caller reads the choice back through GetChosenAction
 * and GetResultPattern after the form closes. A constructor fixes sourcePattern and stores the
 * starting name, target and orientation in MainForm's static edit fields; the Load handler then
 * fills the controls and the grid table. Every text or grid edit runs through UpdateState, which
 * reparses the inputs, decides which action buttons show and re-renders the preview via
 * RefreshPreview and BuildResultPattern. In grid mode ApplyGridTable writes the table rows, held
 * in inches or millimetres and degrees, back into sourcePattern in feet and radians. In transform
 * mode sourcePattern stays fixed and scale, rotation and offset are applied on top of it each
 * time, so transforms never stack.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using SOLLELIX;
using FillGrid = Autodesk.Revit.DB.FillGrid;
using FillPattern = Autodesk.Revit.DB.FillPattern;
using FillPatternElement = Autodesk.Revit.DB.FillPatternElement;
using FillPatternHostOrientation = Autodesk.Revit.DB.FillPatternHostOrientation;
using FillPatternTarget = Autodesk.Revit.DB.FillPatternTarget;
using TaskDialog = Autodesk.Revit.UI.TaskDialog;
using TaskDialogCommonButtons = Autodesk.Revit.UI.TaskDialogCommonButtons;
using UV = Autodesk.Revit.DB.UV;

internal sealed class FillPatternForm : Form
{
	/// <summary>
	/// Pattern being edited, and the starting point for the table, the transforms and the preview;
	/// ApplyGridTable overwrites its grids in grid mode, while TransformPattern only reads it.
	/// </summary>
	private FillPattern sourcePattern;

	/// <summary>
	/// Rows bound to gridView, one per grid: angle in degrees, with origin and offset in inches or
	/// millimetres depending on useMetric.
	/// </summary>
	private DataTable gridTable;

	/// <summary>
	/// Snapshot of the rows as loaded, used by GridsChanged as the baseline for telling whether any
	/// grid was edited.
	/// </summary>
	private DataTable originalGridTable;

	/// <summary>
	/// Background colour passed to every render call; set to white at load.
	/// </summary>
	private Color backgroundColor;

	/// <summary>
	/// Preview scale passed to the renderer; starts at 2 and is recomputed from the zoom slider.
	/// </summary>
	private double zoom;

	/// <summary>
	/// True when the usage description for the starting pattern was empty at load; the delete
	/// button needs it.
	/// </summary>
	private bool notInUse;

	/// <summary>
	/// Set when an existing pattern has no grids; it keeps every action button hidden through
	/// inputValid and, at load, locks the edit controls.
	/// </summary>
	private bool isSolidFill;

	/// <summary>
	/// Mirrors styleRadio1 and is passed to the renderer as its style flag.
	/// </summary>
	private bool previewOption;

	/// <summary>
	/// Chooses millimetres (true) or inches for the grid table and the offset boxes; seeded from
	/// App.UseMetric at load.
	/// </summary>
	private bool useMetric;

	/// <summary>
	/// True only for the parameterless constructor; a new pattern may start with no grids, and its
	/// create button means create rather than copy.
	/// </summary>
	private bool isNewPattern;

	/// <summary>
	/// Last parsed transform inputs; UpdateState, BuildResultPattern and the Validating handlers
	/// all overwrite them.
	/// </summary>
	private double scaleNumerator;

	private double scaleDenominator;

	private double rotation;

	private double offsetX;

	private double offsetY;

	/// <summary>
	/// Table units per foot, either 304.8 (millimetres) or 12 (inches); set by LoadGridTable and
	/// ApplyGridTable and read when the offset column is validated.
	/// </summary>
	private double unitFactor;

	/// <summary>
	/// Action chosen when the form closed; ItemState.None means it was cancelled.
	/// </summary>
	private ItemState chosenAction;

	/// <summary>
	/// Pattern handed back to the caller; it is rebuilt from sourcePattern by TransformPattern or
	/// copied from it in ApplyGridTable.
	/// </summary>
	private FillPattern resultPattern;

	private IContainer components;

	private ToolTip toolTip;

	private PictureBox previewPicture;

	private Panel bottomPanel;

	private TrackBar zoomTrackBar;

	private GroupBox unitsGroup;

	private RadioButton metricRadio;

	private RadioButton imperialRadio;

	private GroupBox styleGroup;

	private RadioButton styleRadio2;

	private RadioButton styleRadio1;

	private ErrorProvider errorProvider;

	private EventLog eventLog;

	private BackgroundWorker backgroundWorker;

	private Panel previewPanel;

	private Label scaleLabel;

	private TextBox scaleNumeratorBox;

	private TextBox scaleDenominatorBox;

	private Label scaleSeparatorLabel;

	private Label rotationLabel;

	private TextBox rotationBox;

	private Label degreesLabel;

	private Label offsetLabel;

	private TextBox offsetXBox;

	private TextBox offsetYBox;

	private Label offsetYLabel;

	private Label offsetXLabel;

	private Label addRowLabel;

	private Label deleteRowLabel;

	private DataGridViewTextBoxColumn offsetColumn;

	private DataGridViewTextBoxColumn angleColumn;

	private DataGridViewTextBoxColumn originYColumn;

	private DataGridViewTextBoxColumn originXColumn;

	private DataGridView gridView;

	private Panel gridPanel;

	private Panel transformPanel;

	private ComboBox targetCombo;

	private ComboBox orientationCombo;

	private Button cancelButton;

	private Button deleteButton;

	private Button modifyButton;

	private Button createButton;

	/// <summary>
	/// Grey labels shown in place of hidden action buttons; UpdateState makes exactly one of each
	/// button and its placeholder visible.
	/// </summary>
	private Label createPlaceholder;

	private Label modifyPlaceholder;

	private Label deletePlaceholder;

	private Button alternateButton;

	private Label alternatePlaceholder;

	private PictureBox helpPicture;

	private RadioButton editGridsRadio;

	private RadioButton transformRadio;

	/// <summary>
	/// Hidden label that is refreshed with the row count on every cell validation.
	/// </summary>
	private Label rowCountLabel;

	private GroupBox modeGroup;

	private Label targetLabel;

	private Label orientationLabel;

	private Panel editPanel;

	private Panel rightPanel;

	private SplitContainer splitContainer;

	private Panel settingsPanel;

	private Panel namePanel;

	private TextBox nameBox;

	private Label nameLabel;

	private Panel lowerPanel;

	private Panel buttonPanel;

	private Panel settingsHostPanel;

	private Panel orientationPanel;

	private Panel targetPanel;

	private TextBox usageBox;

	private Label usageLabel;

	public ItemState GetChosenAction()
	{
		return chosenAction;
	}

	public void SetChosenAction(ItemState value)
	{
		chosenAction = value;
	}

	public FillPattern GetResultPattern()
	{
		return resultPattern;
	}

	public void SetResultPattern(FillPattern value)
	{
		resultPattern = value;
	}

	/// <summary>
	/// Builds an empty table with four double columns. Their names are the same keys the grid view
	/// columns bind to through DataPropertyName, so this one method serves both gridTable and
	/// originalGridTable.
	/// </summary>
	private DataTable CreateGridTable()
	{
		return new DataTable
		{
			Columns = 
			{
				{ Resources2.ResolveString(1965931326), typeof(double) },
				{ Resources2.ResolveString(1965930101), typeof(double) },
				{ Resources2.ResolveString(1965930087), typeof(double) },
				{ Resources2.ResolveString(1965930073), typeof(double) }
			}
		};
	}

	/// <summary>
	/// Fills gridTable, and originalGridTable when resetOriginal is set, from sourcePattern's grids
	/// in the current units. Returns whether the pattern can be edited as a table. A pattern with
	/// no grids is editable only when it is new, and an existing gridless pattern is marked solid.
	/// A grid with line segments makes the result false; because the flag is and-ed, that grid and
	/// every later one are skipped, so the table keeps only the rows before it.
	/// </summary>
	private bool LoadGridTable(bool resetOriginal)
	{
		bool editable;
		if (sourcePattern.GridCount == 0)
		{
			isSolidFill = !isNewPattern;
			editable = isNewPattern;
		}
		else
		{
			editable = true;
		}
		// Feet to table units: 1 ft is 304.8 mm or 12 in, so an offset of 0.5 ft shows as 152.4 or
		// 6.
		if (useMetric)
		{
			unitFactor = 304.79999999999995;
		}
		else
		{
			unitFactor = 12.0;
		}
		gridTable.Clear();
		if (resetOriginal)
		{
			originalGridTable.Clear();
		}
		for (int i = 0; i < sourcePattern.GridCount; i++)
		{
			FillGrid fillGrid = sourcePattern.GetFillGrid(i);
			editable = (editable && fillGrid.GetSegments().Count == 0);
			if (!editable)
			{
				continue;
			}
			DataRow dataRow = gridTable.NewRow();
			dataRow[Resources2.ResolveString(1965931326)] = RequestHandler.ToDegrees(fillGrid.Angle);
			dataRow[Resources2.ResolveString(1965930101)] = fillGrid.Origin.U * unitFactor;
			dataRow[Resources2.ResolveString(1965930087)] = fillGrid.Origin.V * unitFactor;
			dataRow[Resources2.ResolveString(1965930073)] = fillGrid.Offset * unitFactor;
			gridTable.Rows.Add(dataRow);
			// Committing each row leaves it Unchanged, so a later Delete plus AcceptChanges
			// removes it outright.
			gridTable.AcceptChanges();
			// The baseline copy goes through the same conversion, so GridsChanged compares equal
			// values right after loading.
			if (resetOriginal)
			{
				DataRow dataRow2 = originalGridTable.NewRow();
				dataRow2[Resources2.ResolveString(1965931326)] = RequestHandler.ToDegrees(fillGrid.Angle);
				dataRow2[Resources2.ResolveString(1965930101)] = fillGrid.Origin.U * unitFactor;
				dataRow2[Resources2.ResolveString(1965930087)] = fillGrid.Origin.V * unitFactor;
				dataRow2[Resources2.ResolveString(1965930073)] = fillGrid.Offset * unitFactor;
				originalGridTable.Rows.Add(dataRow2);
				originalGridTable.AcceptChanges();
			}
		}
		return editable;
	}

	/// <summary>
	/// Returns a new pattern with the given name, target and orientation whose grids copy
	/// oldFillPattern's, each rotated by angle (radians) about the pattern origin, scaled, then
	/// moved. Angles add. Origins go through (u*c - v*s, u*s + v*c), are multiplied by scale, and
	/// then get shiftU and shiftV added. Shift, offset and every segment length are multiplied by
	/// scale. Example with c = 0 and s = 1 from the snapped helpers, scale 2 and shift (0.5, 0):
	/// origin (1, 0) becomes (0, 1), then (0, 2), then (0.5, 2). The result is also stored in
	/// resultPattern.
	/// </summary>
	private FillPattern TransformPattern(FillPattern oldFillPattern, string name, FillPatternTarget target, FillPatternHostOrientation hostOrientation, double angle, double shiftU, double shiftV, double scale)
	{
		SetResultPattern(new FillPattern());
		GetResultPattern().Name = name;
		GetResultPattern().HostOrientation = hostOrientation;
		GetResultPattern().Target = target;
		List<FillGrid> list = new List<FillGrid>();
		for (int i = 0; i < oldFillPattern.GridCount; i++)
		{
			FillGrid fillGrid = oldFillPattern.GetFillGrid(i);
			FillGrid fillGrid2 = new FillGrid();
			fillGrid2.Angle = fillGrid.Angle + angle;
			double u = fillGrid.Origin.U;
			double v = fillGrid.Origin.V;
			double cos = RequestHandler.CosineSnapped(angle);
			double sin = RequestHandler.SineSnapped(angle);
			fillGrid2.Origin = new UV(u * cos - v * sin, u * sin + v * cos);
			fillGrid2.Origin *= scale;
			u = fillGrid2.Origin.U;
			v = fillGrid2.Origin.V;
			fillGrid2.Origin = new UV(u + shiftU, v + shiftV);
			fillGrid2.Shift = fillGrid.Shift * scale;
			fillGrid2.Offset = fillGrid.Offset * scale;
			IList<double> segments = fillGrid.GetSegments();
			IList<double> list2 = new List<double>();
			for (int j = 0; j < segments.Count; j++)
			{
				list2.Add(segments[j] * scale);
			}
			fillGrid2.SetSegments(list2);
			list.Add(fillGrid2);
		}
		GetResultPattern().SetFillGrids(list);
		return GetResultPattern();
	}

	/// <summary>
	/// New-pattern constructor: starts from an empty, gridless pattern using App's current target
	/// and orientation, with an empty starting name.
	/// </summary>
	internal FillPatternForm()
	{
		isNewPattern = true;
		InitializeComponent();
		MainForm.editStartName = string.Empty;
		MainForm.editStartOrientation = App.HostOrientation;
		MainForm.editStartTarget = App.PatternTarget;
		sourcePattern = new FillPattern(string.Empty, App.PatternTarget, App.HostOrientation);
	}

	/// <summary>
	/// Combines every grid from all selected patterns, in selection order, into one unnamed source
	/// pattern. Each pattern is looked up by the name and target cells of the preview window's
	/// selected patternGrid rows. The starting name is empty, so a name must be typed before any
	/// action button can show.
	/// </summary>
	internal FillPatternForm(DataGridViewSelectedRowCollection selectedRows)
	{
		isNewPattern = false;
		InitializeComponent();
		MainForm.editStartName = string.Empty;
		MainForm.editStartOrientation = App.HostOrientation;
		MainForm.editStartTarget = App.PatternTarget;
		sourcePattern = new FillPattern(string.Empty, App.PatternTarget, App.HostOrientation);
		int rowIndex = 0;
		List<FillGrid> list = new List<FillGrid>();
		while (rowIndex < selectedRows.Count)
		{
			string name = App.PreviewWindow.patternGrid.SelectedRows[rowIndex].Cells[Resources2.ResolveString(1965918147)].Value.ToString();
			FillPatternTarget target = MainForm.TextToTarget(App.PreviewWindow.patternGrid.SelectedRows[rowIndex].Cells[Resources2.ResolveString(1965917170)].Value.ToString());
			FillPattern fillPattern = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, target, name).GetFillPattern();
			for (int gridIndex = 0; gridIndex < fillPattern.GridCount; gridIndex++)
			{
				FillGrid item = fillPattern.GetFillGrid(gridIndex);
				list.Add(item);
			}
			rowIndex++;
		}
		sourcePattern.SetFillGrids(list);
	}

	/// <summary>
	/// Edit constructor for one list row: the row's name, orientation and target cells become the
	/// starting values, and the pattern is loaded from the current document by name and target.
	/// </summary>
	internal FillPatternForm(DataGridViewRow row)
	{
		isNewPattern = false;
		InitializeComponent();
		MainForm.editStartName = row.Cells[Resources2.ResolveString(1965918147)].Value.ToString();
		MainForm.editStartOrientation = MainForm.TextToOrientation(row.Cells[Resources2.ResolveString(1965921038)].Value.ToString());
		MainForm.editStartTarget = MainForm.TextToTarget(row.Cells[Resources2.ResolveString(1965917170)].Value.ToString());
		sourcePattern = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, MainForm.editStartTarget, MainForm.editStartName).GetFillPattern();
	}

	/// <summary>
	/// Seeds all controls and the grid table, places the form at the cursor, and picks grid or
	/// transform mode before the first UpdateState.
	/// </summary>
	private void FillPatternForm_Load(object sender, EventArgs e)
	{
		SetResultPattern(new FillPattern());
		if (MainForm.pageState == 0)
		{
			toolTip.SetToolTip(alternatePlaceholder, Resources2.ResolveString(1965920632));
			alternateButton.Visible = false;
		}
		else
		{
			toolTip.SetToolTip(alternatePlaceholder, Resources2.ResolveString(1965930059));
			alternateButton.Visible = true;
		}
		originalGridTable = CreateGridTable();
		gridTable = CreateGridTable();
		gridView.DataSource = gridTable;
		// An identity transform (no rotation or shift, scale 1) gives a first result pattern that
		// the preview and usage text can use before any input is parsed.
		SetResultPattern(TransformPattern(sourcePattern, sourcePattern.Name, sourcePattern.Target, sourcePattern.HostOrientation, 0.0, 0.0, 0.0, 1.0));
		SetChosenAction(ItemState.None);
		// Opens at the mouse pointer, pulled back so the form fits within the preview window's
		// size; with a 600-high window and a 370-high form, a pointer at Y 400 gives Top 230.
		Top = Cursor.Position.Y;
		Left = Cursor.Position.X;
		if (Top > App.PreviewWindow.Height - Height)
		{
			Top = App.PreviewWindow.Height - Height;
		}
		if (Left > App.PreviewWindow.Width - Width)
		{
			Left = App.PreviewWindow.Width - Width;
		}
		// Handlers are detached while the controls are seeded, so UpdateState does not run on
		// half-filled inputs. They are reattached below, and the combos also get
		// SelectedIndexChanged, so one combo change can run UpdateState twice.
		scaleDenominatorBox.TextChanged -= scaleDenominatorBox_TextChanged;
		scaleNumeratorBox.TextChanged -= scaleNumeratorBox_TextChanged;
		rotationBox.TextChanged -= rotationBox_TextChanged;
		orientationCombo.TextChanged -= orientationCombo_TextChanged;
		targetCombo.TextChanged -= targetCombo_TextChanged;
		nameBox.TextChanged -= nameBox_TextChanged;
		usageBox.BackColor = SystemColors.Window;
		usageBox.ReadOnly = true;
		gridView.Visible = false;
		rotationBox.Text = Resources2.ResolveString(1965926479);
		scaleNumeratorBox.Text = Resources2.ResolveString(1965928193);
		scaleDenominatorBox.Text = Resources2.ResolveString(1965928193);
		offsetXBox.Text = Resources2.ResolveString(1965926479);
		offsetYBox.Text = Resources2.ResolveString(1965926479);
		nameBox.Text = MainForm.editStartName;
		// IndexOf returns -1 when the text is not in the list, which leaves the combo with no
		// selection.
		targetCombo.SelectedIndex = targetCombo.Items.IndexOf(MainForm.TargetToText(MainForm.editStartTarget));
		orientationCombo.SelectedIndex = orientationCombo.Items.IndexOf(MainForm.OrientationToText(MainForm.editStartOrientation));
		// An empty description marks the pattern as unused, which is what allows deletion.
		string usage = RequestHandler.DescribeUsage(MainForm.editStartName, MainForm.editStartTarget, 5, true);
		notInUse = usage == string.Empty;
		usageBox.Text = usage;
		zoom = 2.0;
		backgroundColor = Color.White;
		scaleDenominatorBox.TextChanged += scaleDenominatorBox_TextChanged;
		scaleNumeratorBox.TextChanged += scaleNumeratorBox_TextChanged;
		rotationBox.TextChanged += rotationBox_TextChanged;
		orientationCombo.TextChanged += orientationCombo_TextChanged;
		targetCombo.TextChanged += targetCombo_TextChanged;
		orientationCombo.SelectedIndexChanged += orientationCombo_TextChanged;
		targetCombo.SelectedIndexChanged += targetCombo_TextChanged;
		nameBox.TextChanged += nameBox_TextChanged;
		previewOption = styleRadio1.Checked;
		useMetric = App.UseMetric;
		metricRadio.Checked = useMetric;
		// Grid mode when the table loaded every grid. The radio handler and cell validation are
		// suspended so that checking the radio and adding the default 45° row to an empty table do
		// not fire them.
		if (LoadGridTable(true))
		{
			editGridsRadio.CheckedChanged -= editGridsRadio_CheckedChanged;
			gridView.CellValidating -= gridView_CellValidating;
			editGridsRadio.Checked = true;
			gridPanel.Visible = true;
			gridView.Visible = true;
			gridView.BringToFront();
			if (gridTable.Rows.Count <= 0)
			{
				AddGridRow(45.0);
			}
			gridView.CellValidating += gridView_CellValidating;
			editGridsRadio.CheckedChanged += editGridsRadio_CheckedChanged;
		}
		else
		{
			// Transform mode only. An existing solid pattern has nothing to transform, so its
			// name, target, orientation, transforms and zoom are all locked.
			transformRadio.Checked = true;
			editGridsRadio.Enabled = false;
			if (isSolidFill && !isNewPattern)
			{
				transformPanel.Enabled = false;
				orientationCombo.Enabled = false;
				targetCombo.Enabled = false;
				nameBox.Enabled = false;
				zoomTrackBar.Enabled = false;
			}
		}
		// Runs once with everything seeded, to set the buttons and draw the first preview.
		UpdateState();
	}

	/// <summary>
	/// Reads a cell as a double; gives 0 and false when the cell is null or its text does not
	/// parse. An empty DBNull cell gives empty text, so it fails.
	/// </summary>
	private bool TryGetCell(DataRow row, string column, out double value)
	{
		value = 0.0;
		bool result = false;
		if (row[column] != null)
		{
			result = double.TryParse(row[column].ToString(), out value);
		}
		return result;
	}

	/// <summary>
	/// True when the table differs from the loaded baseline in row count or in any of the four
	/// values, compared exactly, row by row and in order; the loop stops at the first difference.
	/// </summary>
	private bool GridsChanged()
	{
		bool unchanged = gridTable.Rows.Count == originalGridTable.Rows.Count;
		if (unchanged)
		{
			int index = 0;
			while (unchanged && index < gridTable.Rows.Count)
			{
				DataRow dataRow = gridTable.Rows[index];
				DataRow dataRow2 = originalGridTable.Rows[index];
				unchanged = (unchanged && (double)dataRow[Resources2.ResolveString(1965931326)] == (double)dataRow2[Resources2.ResolveString(1965931326)]);
				unchanged = (unchanged && (double)dataRow[Resources2.ResolveString(1965930101)] == (double)dataRow2[Resources2.ResolveString(1965930101)]);
				unchanged = (unchanged && (double)dataRow[Resources2.ResolveString(1965930087)] == (double)dataRow2[Resources2.ResolveString(1965930087)]);
				unchanged = (unchanged && (double)dataRow[Resources2.ResolveString(1965930073)] == (double)dataRow2[Resources2.ResolveString(1965930073)]);
				index++;
			}
		}
		return !unchanged;
	}

	/// <summary>
	/// Runs after every edit: reparses the inputs into the fields, decides which action buttons
	/// appear, lays each button over its placeholder and re-renders the preview.
	/// </summary>
	private void UpdateState()
	{
		// Whether the document already has a pattern with the typed name for the chosen target;
		// the starting pattern itself counts.
		bool nameExists = FillPatternElement.GetFillPatternElementByName(App.CurrentDocument, MainForm.TextToTarget(targetCombo.Text), nameBox.Text) != null;
		bool nameChanged = MainForm.editStartName != nameBox.Text;
		bool targetChanged = MainForm.editStartTarget != MainForm.TextToTarget(targetCombo.Text);
		bool orientationChanged = MainForm.editStartOrientation != MainForm.TextToOrientation(orientationCombo.Text);
		// Identity is name plus target; a change of orientation alone counts as a modification,
		// not a new pattern.
		bool identityChanged = nameChanged | targetChanged;
		bool numeratorValid = double.TryParse(scaleNumeratorBox.Text, out scaleNumerator);
		bool denominatorValid = double.TryParse(scaleDenominatorBox.Text, out scaleDenominator);
		bool rotationValid = double.TryParse(rotationBox.Text, out rotation);
		bool offsetXValid = double.TryParse(offsetXBox.Text, out offsetX);
		bool offsetYValid = double.TryParse(offsetYBox.Text, out offsetY);
		// Unparseable inputs fall back to neutral values (scale 1, no rotation or offset), so the
		// change tests below treat them as no change; rotation text is not otherwise checked here.
		if (!numeratorValid)
		{
			scaleNumerator = 1.0;
		}
		if (!denominatorValid)
		{
			scaleDenominator = 1.0;
		}
		if (!rotationValid)
		{
			rotation = 0.0;
		}
		if (!offsetXValid)
		{
			offsetX = 0.0;
		}
		if (!offsetYValid)
		{
			offsetY = 0.0;
		}
		// Every action button needs both scale parts parsed and non-zero, a name, non-empty offset
		// and scale boxes, and a pattern that is not solid.
		bool inputValid = numeratorValid && scaleNumerator != 0.0 && denominatorValid && scaleDenominator != 0.0 && nameBox.Text != string.Empty && offsetXBox.Text != string.Empty && offsetYBox.Text != string.Empty && scaleNumeratorBox.Text != string.Empty && scaleDenominatorBox.Text != string.Empty && !isSolidFill;
		// Create (copy, for an existing pattern) is offered only for a name and target pair no
		// pattern uses yet; a new pattern also needs at least one grid row.
		bool canCreate = identityChanged && !nameExists;
		createButton.Visible = (inputValid && canCreate && (!isNewPattern || gridTable.Rows.Count != 0));
		// Modify covers edited grids; a renamed or retargeted identity that matches an existing
		// pattern; or, with the same identity, any transform (for example scale 1/2 or rotation
		// 30) or a change of orientation; or a new target under the same name. Create wins when
		// both apply.
		bool canModify = GridsChanged() || (identityChanged && nameExists) || (!identityChanged && scaleNumerator != scaleDenominator) || (!identityChanged && rotation != 0.0) || (!identityChanged && offsetX != 0.0) || (!identityChanged && offsetY != 0.0) || (!identityChanged && orientationChanged) || (!nameChanged && targetChanged);
		canModify = (canModify && !canCreate);
		modifyButton.Visible = (inputValid && canModify);
		// Delete is offered only when nothing has been changed and the pattern was reported
		// unused.
		bool canDelete = !identityChanged && !canModify && notInUse;
		deleteButton.Visible = (inputValid && canDelete);
		// The alternate button depends on MainForm.pageState being non-zero, the same test Load
		// uses to pick the placeholder tooltip.
		bool alternateAvailable = MainForm.pageState != 0;
		alternateButton.Visible = (inputValid && alternateAvailable);
		// Each button is snapped to its placeholder's bounds and exactly one of the pair is
		// visible, so the button column keeps a fixed layout.
		createPlaceholder.Visible = !createButton.Visible;
		createButton.Location = createPlaceholder.Location;
		createButton.Size = createPlaceholder.Size;
		deletePlaceholder.Visible = !deleteButton.Visible;
		deleteButton.Location = deletePlaceholder.Location;
		deleteButton.Size = deletePlaceholder.Size;
		alternatePlaceholder.Visible = !alternateButton.Visible;
		alternateButton.Location = alternatePlaceholder.Location;
		alternateButton.Size = alternatePlaceholder.Size;
		modifyPlaceholder.Visible = !modifyButton.Visible;
		modifyButton.Location = modifyPlaceholder.Location;
		modifyButton.Size = modifyPlaceholder.Size;
		// The delete-row control hides when only one row is left, matching deleteRowLabel_Click's
		// refusal to remove the last row.
		deleteRowLabel.Visible = (gridTable.Rows.Count > 1);
		// Every edit therefore re-renders, and RefreshPreview rebuilds resultPattern from the
		// inputs.
		RefreshPreview();
	}

	private void offsetYBox_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	private void rotationBox_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	/// <summary>
	/// Mirrors the name in the caption; the RefreshPreview run inside UpdateState then sets the
	/// caption from the renderer's text.
	/// </summary>
	private void nameBox_TextChanged(object sender, EventArgs e)
	{
		Text = nameBox.Text;
		UpdateState();
	}

	private void targetCombo_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	private void orientationCombo_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	private void scaleNumeratorBox_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	private void scaleDenominatorBox_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	/// <summary>
	/// Parses the transform boxes, converts the offsets to feet and, when all are valid, rebuilds
	/// resultPattern by transforming sourcePattern; otherwise returns false and leaves
	/// resultPattern as it was. A scale part that fails to parse is left at 0 and so fails the
	/// non-zero test.
	/// </summary>
	private bool BuildResultPattern()
	{
		double.TryParse(scaleNumeratorBox.Text, out scaleNumerator);
		double.TryParse(scaleDenominatorBox.Text, out scaleDenominator);
		bool rotationValid = double.TryParse(rotationBox.Text, out rotation);
		bool offsetXValid = double.TryParse(offsetXBox.Text, out offsetX);
		bool offsetYValid = double.TryParse(offsetYBox.Text, out offsetY);
		bool valid = scaleNumerator != 0.0 && scaleDenominator != 0.0 && rotationValid && offsetXValid && offsetYValid;
		if (valid)
		{
			// Offsets are typed in table units: in metric, 304.8 / 12 / 25.4 = 1 ft; in imperial,
			// 6 / 12 = 0.5 ft.
			if (useMetric)
			{
				offsetX = offsetX / 12.0 / 25.4;
				offsetY = offsetY / 12.0 / 25.4;
			}
			else
			{
				offsetX /= 12.0;
				offsetY /= 12.0;
			}
			// Scale is numerator over denominator, so 1 and 4 give 0.25; rotation is typed in
			// degrees. Starting from sourcePattern each time keeps repeated refreshes from
			// stacking transforms.
			SetResultPattern(TransformPattern(sourcePattern, nameBox.Text, MainForm.TextToTarget(targetCombo.Text), MainForm.TextToOrientation(orientationCombo.Text), RequestHandler.ToRadians(rotation), offsetX, offsetY, scaleNumerator / scaleDenominator));
		}
		return valid;
	}

	/// <summary>
	/// Closes the dialog with DialogResult.OK and the given action. ItemState.None (cancel or
	/// double-click) closes without building; any other action first rebuilds the result, and
	/// inputs that fail leave the form open behind a message. Because OK is returned even on
	/// cancel, callers tell outcomes apart by GetChosenAction.
	/// </summary>
	private void Finish(ItemState action)
	{
		if (action == ItemState.None || BuildResultPattern())
		{
			DialogResult = DialogResult.OK;
			SetChosenAction(action);
			Close();
		}
		else
		{
			TaskDialog.Show(Resources2.ResolveString(1965930023), Resources2.ResolveString(1965930012), TaskDialogCommonButtons.Ok);
		}
	}

	private void modifyButton_Click(object sender, EventArgs e)
	{
		Finish(ItemState.ModifyPattern);
	}

	/// <summary>
	/// The same button means create for a new pattern and copy for an existing one.
	/// </summary>
	private void createButton_Click(object sender, EventArgs e)
	{
		if (isNewPattern)
		{
			Finish(ItemState.CreatePattern);
		}
		else
		{
			Finish(ItemState.CopyPattern);
		}
	}

	private void alternateButton_Click(object sender, EventArgs e)
	{
		Finish(ItemState.EditInHatchKit);
	}

	/// <summary>
	/// Renders resultPattern into a fresh bitmap sized to the picture box. A new pattern with no
	/// rows, or inputs that fail to build, render the current result with -1; a successful build
	/// renders with 5000. Render exceptions are swallowed, leaving the blank bitmap. The caption
	/// takes the text the renderer returns through its ref argument, the previous image is
	/// disposed, and the usage box is refreshed for the result's name and target.
	/// </summary>
	private void RefreshPreview()
	{
		// Resize and text events can fire before Load creates gridTable; nothing is drawn then.
		if (previewPicture != null && gridTable != null)
		{
			Bitmap bitmap = new Bitmap(previewPicture.Width, previewPicture.Height);
			string text = string.Empty;
			try
			{
				if (isNewPattern && gridTable.Rows.Count == 0)
				{
					bitmap = RequestHandler.RenderPatternImage(GetResultPattern(), bitmap.Width, bitmap.Height, zoom, -1, previewOption, useMetric, backgroundColor, ref text, false);
					Text = nameBox.Text;
				}
				else if (BuildResultPattern())
				{
					bitmap = RequestHandler.RenderPatternImage(GetResultPattern(), bitmap.Width, bitmap.Height, zoom, 5000, previewOption, useMetric, backgroundColor, ref text, false);
				}
				else
				{
					bitmap = RequestHandler.RenderPatternImage(GetResultPattern(), bitmap.Width, bitmap.Height, zoom, -1, previewOption, useMetric, backgroundColor, ref text, false);
				}
			}
			catch
			{
			}
			Text = text;
			previewPicture.Image?.Dispose();
			previewPicture.Image = bitmap;
			usageBox.Text = RequestHandler.DescribeUsage(GetResultPattern().Name, GetResultPattern().Target, 50, true);
		}
	}

	/// <summary>
	/// Double-clicking the form's background closes it the same way as cancel.
	/// </summary>
	private void FillPatternForm_DoubleClick(object sender, EventArgs e)
	{
		Finish(ItemState.None);
	}

	/// <summary>
	/// The slider runs 0 to 80 from a start of 40, and the value becomes the exponent 1 - 0.05 *
	/// (value - 40) on base 2: 40 gives 1, 0 gives 3 and 80 gives -1.
	/// </summary>
	private void zoomTrackBar_ValueChanged(object sender, EventArgs e)
	{
		zoom = RequestHandler.Power(2.0, 1.0 - 0.05 * (zoomTrackBar.Value - 40));
		RefreshPreview();
	}

	/// <summary>
	/// Only imperialRadio is wired, but the two radios are exclusive, so any switch of units
	/// reaches here. The table is reloaded from sourcePattern in the new units; the baseline is
	/// rebuilt only when there are no edits, so an unedited pattern still compares equal after the
	/// switch.
	/// </summary>
	private void imperialRadio_CheckedChanged(object sender, EventArgs e)
	{
		useMetric = metricRadio.Checked;
		LoadGridTable(!GridsChanged());
		RefreshPreview();
	}

	private void cancelButton_MouseLeave(object sender, EventArgs e)
	{
		helpPicture.BringToFront();
	}

	/// <summary>
	/// Entering grid mode guarantees at least one row (at 45°) and shows the table; leaving grid
	/// mode hides it.
	/// </summary>
	private void editGridsRadio_CheckedChanged(object sender, EventArgs e)
	{
		if (gridTable.Rows.Count <= 0)
		{
			AddGridRow(45.0);
		}
		gridPanel.Visible = editGridsRadio.Checked;
		gridView.Visible = editGridsRadio.Checked;
		gridView.BringToFront();
	}

	/// <summary>
	/// Rejects unparseable rotation text by cancelling the focus change and flagging the box; the
	/// Validated handler clears the flag once the text parses. The offset and scale boxes follow
	/// the same pattern below.
	/// </summary>
	private void rotationBox_Validating(object sender, CancelEventArgs e)
	{
		if (!double.TryParse(rotationBox.Text, out rotation))
		{
			errorProvider.SetError(rotationBox, Resources2.ResolveString(1965930226));
			e.Cancel = true;
		}
	}

	private void rotationBox_Validated(object sender, EventArgs e)
	{
		errorProvider.SetError(rotationBox, string.Empty);
	}

	private void scaleDenominatorBox_Validated(object sender, EventArgs e)
	{
		errorProvider.SetError(scaleDenominatorBox, string.Empty);
	}

	private void offsetXBox_Validated(object sender, EventArgs e)
	{
		errorProvider.SetError(offsetXBox, string.Empty);
	}

	/// <summary>
	/// Writes the table back into sourcePattern: origins and offsets are divided by unitFactor to
	/// give feet, angles become radians, and shift is zero. Parsing is and-ed, so from the first
	/// bad cell on, that row and every later one are dropped and false is returned. resultPattern
	/// becomes a copy of the new source, then UpdateState re-renders. Example in millimetres: an
	/// offset of 250 becomes 250 / 304.8 ≈ 0.82 ft.
	/// </summary>
	private bool ApplyGridTable()
	{
		bool result = true;
		if (useMetric)
		{
			unitFactor = 304.79999999999995;
		}
		else
		{
			unitFactor = 12.0;
		}
		List<FillGrid> list = new List<FillGrid>();
		foreach (DataRow row in gridTable.Rows)
		{
			FillGrid fillGrid = new FillGrid();
			double originU = 0.0;
			double originV = 0.0;
			double angle = 0.0;
			double offset = 0.0;
			result = (result && TryGetCell(row, Resources2.ResolveString(1965930101), out originU));
			result = (result && TryGetCell(row, Resources2.ResolveString(1965930087), out originV));
			result = (result && TryGetCell(row, Resources2.ResolveString(1965931326), out angle));
			result = (result && TryGetCell(row, Resources2.ResolveString(1965930073), out offset));
			if (result)
			{
				fillGrid.Origin = new UV(originU / unitFactor, originV / unitFactor);
				fillGrid.Offset = offset / unitFactor;
				fillGrid.Angle = RequestHandler.ToRadians(angle);
				fillGrid.Shift = 0.0;
				list.Add(fillGrid);
			}
		}
		sourcePattern.SetFillGrids(list);
		SetResultPattern(new FillPattern(sourcePattern));
		UpdateState();
		return result;
	}

	/// <summary>
	/// Checks an edited cell before it is committed, first highlighting the edited row in the
	/// preview. Non-numeric text is refused. In the offset column the spacing must be at least
	/// 0.00328084 ft, about a millimetre: 0.5 mm gives 0.5 / 304.8 ≈ 0.0016 and is refused, while
	/// 0.1 in gives 0.1 / 12 ≈ 0.0083 and passes.
	/// </summary>
	private void gridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
	{
		rowCountLabel.Text = gridTable.Rows.Count.ToString();
		double value;
		string headerText = gridView.Columns[e.ColumnIndex].HeaderText;
		// The grid's new-row slot is not validated.
		if (gridView.Rows[e.RowIndex].IsNewRow)
		{
			return;
		}
		previewPicture.Image = RequestHandler.RenderPatternImageSelected(GetResultPattern(), previewPicture.Image.Width, previewPicture.Image.Height, zoom, 5000, previewOption, useMetric, backgroundColor, false, e.RowIndex);
		if (!double.TryParse(e.FormattedValue.ToString(), out value))
		{
			e.Cancel = true;
			TaskDialog.Show(Resources2.ResolveString(1965930197), Resources2.ResolveString(1965930174));
			return;
		}
		if (headerText.Equals(Resources2.ResolveString(1965930073)))
		{
			if (Math.Abs(value) / unitFactor < 0.00328084)
			{
				e.Cancel = true;
				TaskDialog.Show(Resources2.ResolveString(1965930197), Resources2.ResolveString(1965930140));
			}
		}
		else if (string.IsNullOrEmpty(e.FormattedValue.ToString()))
		{
			TaskDialog.Show(Resources2.ResolveString(1965930197), Resources2.ResolveString(1965930113));
			e.Cancel = true;
		}
	}

	/// <summary>
	/// Default grid spacing: 250 mm or 8 in when isModel is set, otherwise 3 mm or 0.125 in. With
	/// inFeet the value is converted to feet (250 / 12 / 25.4 ≈ 0.82, 8 / 12 ≈ 0.67); both callers
	/// pass false, so the value arrives in table units.
	/// </summary>
	private double DefaultOffset(bool isModel, bool metric, bool inFeet)
	{
		double offset = (isModel ? (metric ? 250.0 : 8.0) : (metric ? 3.0 : 0.125));
		if (inFeet)
		{
			offset /= 12.0;
			if (metric)
			{
				offset /= 25.4;
			}
		}
		return offset;
	}

	/// <summary>
	/// Appends a row with the given angle, a zero origin and the default offset for the selected
	/// target and units, commits it, then pushes the whole table into the pattern.
	/// </summary>
	private void AddGridRow(double angle)
	{
		DataRow dataRow = gridTable.NewRow();
		dataRow[Resources2.ResolveString(1965931326)] = angle;
		dataRow[Resources2.ResolveString(1965930101)] = 0.0;
		dataRow[Resources2.ResolveString(1965930087)] = 0.0;
		// isModel is true when the target combo shows its second item.
		dataRow[Resources2.ResolveString(1965930073)] = DefaultOffset(targetCombo.Text == Resources2.ResolveString(1965918214), metricRadio.Checked, false);
		gridTable.Rows.Add(dataRow);
		gridTable.AcceptChanges();
		ApplyGridTable();
	}

	private void deleteRowLabel_MouseEnter(object sender, EventArgs e)
	{
		deleteRowLabel.BackColor = Color.FromArgb(192, 192, 255);
	}

	private void addRowLabel_MouseLeave(object sender, EventArgs e)
	{
		addRowLabel.BackColor = Color.FromName(Resources2.ResolveString(1965927168));
	}

	private void deleteRowLabel_MouseLeave(object sender, EventArgs e)
	{
		deleteRowLabel.BackColor = Color.FromName(Resources2.ResolveString(1965927168));
	}

	private void deleteRowLabel_MouseDown(object sender, MouseEventArgs e)
	{
		deleteRowLabel.BackColor = Color.FromArgb(128, 128, 255);
	}

	private void deleteRowLabel_MouseUp(object sender, MouseEventArgs e)
	{
		deleteRowLabel.BackColor = Color.FromArgb(192, 192, 255);
	}

	/// <summary>
	/// Seeds a row created by the grid with the same defaults AddGridRow uses for a 45° row.
	/// </summary>
	private void gridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
	{
		e.Row.Cells[Resources2.ResolveString(1965931326)].Value = 45.0;
		e.Row.Cells[Resources2.ResolveString(1965930101)].Value = 0.0;
		e.Row.Cells[Resources2.ResolveString(1965930087)].Value = 0.0;
		e.Row.Cells[Resources2.ResolveString(1965930073)].Value = DefaultOffset(targetCombo.Text == Resources2.ResolveString(1965918214), metricRadio.Checked, false);
	}

	private void gridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
	{
	}

	private void styleRadio1_CheckedChanged(object sender, EventArgs e)
	{
		previewOption = styleRadio1.Checked;
		RefreshPreview();
	}

	/// <summary>
	/// Opens a PointEntryForm for the double-clicked cell. The angle column edits the angle, the
	/// offset column edits the offset with the angle passed in, and either origin column edits both
	/// origin values. TopMost is dropped while the nested dialog is open and restored afterwards.
	/// </summary>
	private void gridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
	{
		// Clicks on a column header report row -1.
		if (e.RowIndex < 0)
		{
			return;
		}
		TopMost = false;
		string columnName = gridView.Columns[e.ColumnIndex].Name;
		previewPicture.Image = RequestHandler.RenderPatternImageSelected(GetResultPattern(), previewPicture.Image.Width, previewPicture.Image.Height, zoom, 5000, previewOption, useMetric, backgroundColor, false, e.RowIndex);
		if (columnName == Resources2.ResolveString(1965931326))
		{
			string angleText = gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965931326)].Value.ToString();
			using (PointEntryForm entryForm = new PointEntryForm(2, useMetric, angleText, Resources2.ResolveString(1965930342)))
			{
				entryForm.StartPosition = FormStartPosition.CenterParent;
				entryForm.Text = Resources2.ResolveString(1965930332);
				DialogResult result = entryForm.ShowDialog();
				// Clears this form's DialogResult after the nested dialog; a value of None keeps a
				// modal form from closing.
				DialogResult = DialogResult.None;
				if (result == DialogResult.OK)
				{
					gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965931326)].Value = entryForm.Result1;
				}
			}
		}
		else if (columnName == Resources2.ResolveString(1965930073))
		{
			string angleText = gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965931326)].Value.ToString();
			string offsetText = gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965930073)].Value.ToString();
			using (PointEntryForm entryForm = new PointEntryForm(3, useMetric, angleText, offsetText))
			{
				entryForm.StartPosition = FormStartPosition.CenterParent;
				entryForm.Text = Resources2.ResolveString(1965930281);
				DialogResult result = entryForm.ShowDialog();
				DialogResult = DialogResult.None;
				if (result == DialogResult.OK)
				{
					gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965930073)].Value = entryForm.Result1;
				}
			}
		}
		else if (columnName == Resources2.ResolveString(1965930101) || columnName == Resources2.ResolveString(1965930087))
		{
			string originXText = gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965930101)].Value.ToString();
			string originYText = gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965930087)].Value.ToString();
			using (PointEntryForm entryForm = new PointEntryForm(1, useMetric, originXText, originYText))
			{
				entryForm.StartPosition = FormStartPosition.CenterParent;
				entryForm.Text = Resources2.ResolveString(1965930486);
				DialogResult result = entryForm.ShowDialog();
				DialogResult = DialogResult.None;
				if (result == DialogResult.OK)
				{
					gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965930101)].Value = entryForm.Result1;
					gridView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965930087)].Value = entryForm.Result2;
				}
			}
		}
		TopMost = true;
	}

	/// <summary>
	/// Wired to both CellValidated and CellEndEdit, so each committed edit is copied into the
	/// pattern and redrawn.
	/// </summary>
	private void gridView_CellValidated(object sender, DataGridViewCellEventArgs e)
	{
		ApplyGridTable();
		RefreshPreview();
	}

	/// <summary>
	/// Removes the current row when more than one exists. The deletion is committed so the row
	/// leaves Rows, because GridsChanged reads rows by index and a deleted row's values cannot be
	/// read. The table is then applied and redrawn.
	/// </summary>
	private void deleteRowLabel_Click(object sender, EventArgs e)
	{
		deleteRowLabel.BackColor = Color.FromName(Resources2.ResolveString(1965927168));
		if (gridView.Rows.Count > 1)
		{
			int rowIndex = gridView.CurrentCell.RowIndex;
			((DataRowView)gridView.Rows[rowIndex].DataBoundItem).Row.Delete();
			gridTable.AcceptChanges();
			ApplyGridTable();
			RefreshPreview();
		}
	}

	/// <summary>
	/// Adds a 0° row, unlike the 45° row added when the table is empty.
	/// </summary>
	private void addRowLabel_Click(object sender, EventArgs e)
	{
		addRowLabel.BackColor = Color.FromName(Resources2.ResolveString(1965927168));
		AddGridRow(0.0);
		RefreshPreview();
	}

	private void addRowLabel_MouseDown(object sender, MouseEventArgs e)
	{
		addRowLabel.BackColor = Color.FromArgb(128, 128, 255);
	}

	private void addRowLabel_MouseEnter(object sender, EventArgs e)
	{
		addRowLabel.BackColor = Color.FromArgb(192, 192, 255);
	}

	private void addRowLabel_MouseUp(object sender, MouseEventArgs e)
	{
		addRowLabel.BackColor = Color.FromArgb(192, 192, 255);
	}

	private void offsetYBox_Validating(object sender, CancelEventArgs e)
	{
		if (!double.TryParse(offsetYBox.Text, out offsetY))
		{
			errorProvider.SetError(offsetYBox, Resources2.ResolveString(1965930226));
			e.Cancel = true;
		}
	}

	private void offsetYBox_Validated(object sender, EventArgs e)
	{
		errorProvider.SetError(offsetYBox, string.Empty);
	}

	private void offsetXBox_TextChanged(object sender, EventArgs e)
	{
		UpdateState();
	}

	private void offsetXBox_Validating(object sender, CancelEventArgs e)
	{
		if (!double.TryParse(offsetXBox.Text, out offsetX))
		{
			errorProvider.SetError(offsetXBox, Resources2.ResolveString(1965930226));
			e.Cancel = true;
		}
	}

	private void scaleDenominatorBox_Validating(object sender, CancelEventArgs e)
	{
		if (!double.TryParse(scaleDenominatorBox.Text, out scaleDenominator))
		{
			errorProvider.SetError(scaleDenominatorBox, Resources2.ResolveString(1965930226));
			e.Cancel = true;
		}
	}

	private void scaleNumeratorBox_Validating(object sender, CancelEventArgs e)
	{
		if (!double.TryParse(scaleNumeratorBox.Text, out scaleNumerator))
		{
			errorProvider.SetError(scaleNumeratorBox, Resources2.ResolveString(1965930226));
			e.Cancel = true;
		}
	}

	private void scaleNumeratorBox_Validated(object sender, EventArgs e)
	{
		errorProvider.SetError(scaleNumeratorBox, string.Empty);
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		Finish(ItemState.None);
	}

	private void cancelButton_MouseEnter(object sender, EventArgs e)
	{
		helpPicture.SendToBack();
	}

	private void deleteButton_Click(object sender, EventArgs e)
	{
		Finish(ItemState.DeleteUnused);
	}

	/// <summary>
	/// Opens the help page from App.HelpUrl plus a fixed suffix; cancelling the event stops the
	/// form from entering its click-for-help mode.
	/// </summary>
	private void FillPatternForm_HelpButtonClicked(object sender, CancelEventArgs e)
	{
		Process.Start(App.HelpUrl + Resources2.ResolveString(1965931018));
		e.Cancel = true;
	}

	/// <summary>
	/// Redraws at the new picture box size.
	/// </summary>
	private void FillPatternForm_Resize(object sender, EventArgs e)
	{
		RefreshPreview();
	}

	/// <summary>
	/// Disposes the components container, which owns the tooltip and error provider, along with the
	/// form.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout and wires the handlers. The grid view columns bind to gridTable through
	/// DataPropertyName, and users cannot add or delete rows in the grid, so rows change only
	/// through code. The cancel button and the button panel have CausesValidation off, so a failed
	/// box cannot block them. Each action button shares its location with its placeholder, the zoom
	/// slider runs 0 to 80 starting at 40, and the form stays TopMost.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
		DataGridViewCellStyle rowsStyle = new DataGridViewCellStyle();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FillPatternForm));
		toolTip = new ToolTip(components);
		styleRadio1 = new RadioButton();
		zoomTrackBar = new TrackBar();
		metricRadio = new RadioButton();
		imperialRadio = new RadioButton();
		styleRadio2 = new RadioButton();
		transformPanel = new Panel();
		gridPanel = new Panel();
		gridView = new DataGridView();
		originXColumn = new DataGridViewTextBoxColumn();
		originYColumn = new DataGridViewTextBoxColumn();
		angleColumn = new DataGridViewTextBoxColumn();
		offsetColumn = new DataGridViewTextBoxColumn();
		deleteRowLabel = new Label();
		addRowLabel = new Label();
		offsetXLabel = new Label();
		offsetYLabel = new Label();
		offsetYBox = new TextBox();
		offsetXBox = new TextBox();
		offsetLabel = new Label();
		degreesLabel = new Label();
		rotationBox = new TextBox();
		rotationLabel = new Label();
		scaleSeparatorLabel = new Label();
		scaleDenominatorBox = new TextBox();
		scaleNumeratorBox = new TextBox();
		scaleLabel = new Label();
		targetCombo = new ComboBox();
		orientationCombo = new ComboBox();
		cancelButton = new Button();
		deleteButton = new Button();
		modifyButton = new Button();
		createButton = new Button();
		createPlaceholder = new Label();
		modifyPlaceholder = new Label();
		deletePlaceholder = new Label();
		alternateButton = new Button();
		alternatePlaceholder = new Label();
		helpPicture = new PictureBox();
		editGridsRadio = new RadioButton();
		transformRadio = new RadioButton();
		nameBox = new TextBox();
		usageBox = new TextBox();
		previewPicture = new PictureBox();
		bottomPanel = new Panel();
		unitsGroup = new GroupBox();
		styleGroup = new GroupBox();
		errorProvider = new ErrorProvider(components);
		eventLog = new EventLog();
		backgroundWorker = new BackgroundWorker();
		previewPanel = new Panel();
		editPanel = new Panel();
		lowerPanel = new Panel();
		buttonPanel = new Panel();
		settingsHostPanel = new Panel();
		settingsPanel = new Panel();
		modeGroup = new GroupBox();
		rowCountLabel = new Label();
		orientationPanel = new Panel();
		orientationLabel = new Label();
		targetPanel = new Panel();
		targetLabel = new Label();
		namePanel = new Panel();
		nameLabel = new Label();
		rightPanel = new Panel();
		splitContainer = new SplitContainer();
		usageLabel = new Label();
		((ISupportInitialize)zoomTrackBar).BeginInit();
		transformPanel.SuspendLayout();
		gridPanel.SuspendLayout();
		((ISupportInitialize)gridView).BeginInit();
		((ISupportInitialize)helpPicture).BeginInit();
		((ISupportInitialize)previewPicture).BeginInit();
		bottomPanel.SuspendLayout();
		unitsGroup.SuspendLayout();
		styleGroup.SuspendLayout();
		((ISupportInitialize)errorProvider).BeginInit();
		((ISupportInitialize)eventLog).BeginInit();
		previewPanel.SuspendLayout();
		editPanel.SuspendLayout();
		lowerPanel.SuspendLayout();
		buttonPanel.SuspendLayout();
		settingsHostPanel.SuspendLayout();
		settingsPanel.SuspendLayout();
		modeGroup.SuspendLayout();
		orientationPanel.SuspendLayout();
		targetPanel.SuspendLayout();
		namePanel.SuspendLayout();
		rightPanel.SuspendLayout();
		((ISupportInitialize)splitContainer).BeginInit();
		splitContainer.Panel1.SuspendLayout();
		splitContainer.Panel2.SuspendLayout();
		splitContainer.SuspendLayout();
		SuspendLayout();
		toolTip.IsBalloon = true;
		styleRadio1.AutoSize = true;
		styleRadio1.Checked = true;
		styleRadio1.FlatAppearance.BorderSize = 0;
		styleRadio1.FlatAppearance.CheckedBackColor = Color.Gold;
		styleRadio1.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		styleRadio1.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		styleRadio1.FlatStyle = FlatStyle.Flat;
		styleRadio1.Location = new Point(6, 13);
		styleRadio1.Name = Resources2.ResolveString(1965930440);
		styleRadio1.Size = new Size(36, 17);
		styleRadio1.TabIndex = 4;
		styleRadio1.TabStop = true;
		styleRadio1.Text = Resources2.ResolveString(1965930428);
		toolTip.SetToolTip(styleRadio1, Resources2.ResolveString(1965930419));
		styleRadio1.UseVisualStyleBackColor = true;
		styleRadio1.CheckedChanged += styleRadio1_CheckedChanged;
		zoomTrackBar.AutoSize = false;
		zoomTrackBar.Dock = DockStyle.Fill;
		zoomTrackBar.Location = new Point(49, 0);
		zoomTrackBar.Maximum = 80;
		zoomTrackBar.Name = Resources2.ResolveString(1965925368);
		zoomTrackBar.Size = new Size(129, 49);
		zoomTrackBar.TabIndex = 6;
		zoomTrackBar.TickFrequency = 10;
		zoomTrackBar.TickStyle = TickStyle.TopLeft;
		toolTip.SetToolTip(zoomTrackBar, Resources2.ResolveString(1965930402));
		zoomTrackBar.Value = 40;
		zoomTrackBar.ValueChanged += zoomTrackBar_ValueChanged;
		metricRadio.AutoSize = true;
		metricRadio.FlatAppearance.CheckedBackColor = Color.Gold;
		metricRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		metricRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		metricRadio.FlatStyle = FlatStyle.Flat;
		metricRadio.Location = new Point(3, 29);
		metricRadio.Name = Resources2.ResolveString(1965929583);
		metricRadio.Size = new Size(40, 17);
		metricRadio.TabIndex = 8;
		metricRadio.Text = Resources2.ResolveString(1965931460);
		toolTip.SetToolTip(metricRadio, Resources2.ResolveString(1965929571));
		metricRadio.UseVisualStyleBackColor = true;
		imperialRadio.AutoSize = true;
		imperialRadio.Checked = true;
		imperialRadio.FlatAppearance.CheckedBackColor = Color.Gold;
		imperialRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		imperialRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		imperialRadio.FlatStyle = FlatStyle.Flat;
		imperialRadio.Location = new Point(3, 13);
		imperialRadio.Margin = new Padding(0);
		imperialRadio.Name = Resources2.ResolveString(1965929549);
		imperialRadio.Size = new Size(44, 17);
		imperialRadio.TabIndex = 7;
		imperialRadio.TabStop = true;
		imperialRadio.Text = Resources2.ResolveString(1965929535);
		toolTip.SetToolTip(imperialRadio, Resources2.ResolveString(1965929524));
		imperialRadio.UseVisualStyleBackColor = true;
		imperialRadio.CheckedChanged += imperialRadio_CheckedChanged;
		styleRadio2.AutoSize = true;
		styleRadio2.FlatAppearance.CheckedBackColor = Color.Gold;
		styleRadio2.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		styleRadio2.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		styleRadio2.FlatStyle = FlatStyle.Flat;
		styleRadio2.Location = new Point(6, 29);
		styleRadio2.Name = Resources2.ResolveString(1965929498);
		styleRadio2.Size = new Size(36, 17);
		styleRadio2.TabIndex = 5;
		styleRadio2.Text = Resources2.ResolveString(1965929485);
		toolTip.SetToolTip(styleRadio2, Resources2.ResolveString(1965929475));
		styleRadio2.UseVisualStyleBackColor = true;
		transformPanel.BorderStyle = BorderStyle.FixedSingle;
		transformPanel.Controls.Add(gridPanel);
		transformPanel.Controls.Add(offsetXLabel);
		transformPanel.Controls.Add(offsetYLabel);
		transformPanel.Controls.Add(offsetYBox);
		transformPanel.Controls.Add(offsetXBox);
		transformPanel.Controls.Add(offsetLabel);
		transformPanel.Controls.Add(degreesLabel);
		transformPanel.Controls.Add(rotationBox);
		transformPanel.Controls.Add(rotationLabel);
		transformPanel.Controls.Add(scaleSeparatorLabel);
		transformPanel.Controls.Add(scaleDenominatorBox);
		transformPanel.Controls.Add(scaleNumeratorBox);
		transformPanel.Controls.Add(scaleLabel);
		transformPanel.Dock = DockStyle.Fill;
		transformPanel.Location = new Point(0, 72);
		transformPanel.Name = Resources2.ResolveString(1965929714);
		transformPanel.Size = new Size(209, 105);
		transformPanel.TabIndex = 38;
		toolTip.SetToolTip(transformPanel, Resources2.ResolveString(1965929700));
		gridPanel.BackColor = Color.Cornsilk;
		gridPanel.Controls.Add(gridView);
		gridPanel.Controls.Add(deleteRowLabel);
		gridPanel.Controls.Add(addRowLabel);
		gridPanel.Dock = DockStyle.Fill;
		gridPanel.Location = new Point(0, 0);
		gridPanel.Name = Resources2.ResolveString(1965929662);
		gridPanel.Size = new Size(207, 103);
		gridPanel.TabIndex = 42;
		toolTip.SetToolTip(gridPanel, Resources2.ResolveString(1965929646));
		gridPanel.Visible = false;
		gridView.AllowUserToAddRows = false;
		gridView.AllowUserToDeleteRows = false;
		gridView.BackgroundColor = Color.Cornsilk;
		gridView.BorderStyle = BorderStyle.None;
		gridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
		headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
		headerStyle.BackColor = Color.Gold;
		headerStyle.Font = new Font(Resources2.ResolveString(1965918379), 7f, FontStyle.Regular, GraphicsUnit.Point, 0);
		headerStyle.ForeColor = SystemColors.WindowText;
		headerStyle.SelectionBackColor = SystemColors.Highlight;
		headerStyle.SelectionForeColor = SystemColors.HighlightText;
		headerStyle.WrapMode = DataGridViewTriState.True;
		gridView.ColumnHeadersDefaultCellStyle = headerStyle;
		gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		gridView.Columns.AddRange(new DataGridViewColumn[] { originXColumn, originYColumn, angleColumn, offsetColumn });
		cellStyle.Alignment = DataGridViewContentAlignment.TopRight;
		cellStyle.BackColor = SystemColors.Window;
		cellStyle.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		cellStyle.ForeColor = SystemColors.ControlText;
		cellStyle.SelectionBackColor = SystemColors.Highlight;
		cellStyle.SelectionForeColor = SystemColors.HighlightText;
		cellStyle.WrapMode = DataGridViewTriState.False;
		gridView.DefaultCellStyle = cellStyle;
		gridView.Dock = DockStyle.Right;
		gridView.Location = new Point(19, 0);
		gridView.MultiSelect = false;
		gridView.Name = Resources2.ResolveString(1965929852);
		gridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
		rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
		rowHeaderStyle.BackColor = Color.Gold;
		rowHeaderStyle.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		rowHeaderStyle.ForeColor = SystemColors.WindowText;
		rowHeaderStyle.Format = Resources2.ResolveString(1965921875);
		rowHeaderStyle.NullValue = null;
		rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
		rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
		rowHeaderStyle.WrapMode = DataGridViewTriState.True;
		gridView.RowHeadersDefaultCellStyle = rowHeaderStyle;
		gridView.RowHeadersVisible = false;
		gridView.RowHeadersWidth = 20;
		gridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		rowsStyle.Format = Resources2.ResolveString(1965929836);
		rowsStyle.NullValue = null;
		gridView.RowsDefaultCellStyle = rowsStyle;
		gridView.RowTemplate.Height = 20;
		gridView.ScrollBars = ScrollBars.Vertical;
		gridView.ShowCellToolTips = false;
		gridView.Size = new Size(188, 103);
		gridView.TabIndex = 13;
		toolTip.SetToolTip(gridView, Resources2.ResolveString(1965929827));
		gridView.CellContentDoubleClick += gridView_CellContentDoubleClick;
		gridView.CellValidated += gridView_CellValidated;
		gridView.CellEndEdit += gridView_CellValidated;
		gridView.CellValidating += gridView_CellValidating;
		gridView.DefaultValuesNeeded += gridView_DefaultValuesNeeded;
		gridView.RowsAdded += gridView_RowsAdded;
		originXColumn.DataPropertyName = Resources2.ResolveString(1965930101);
		originXColumn.HeaderText = Resources2.ResolveString(1965930101);
		originXColumn.Name = Resources2.ResolveString(1965930101);
		originXColumn.ToolTipText = Resources2.ResolveString(1965929739);
		originXColumn.Width = 45;
		originYColumn.DataPropertyName = Resources2.ResolveString(1965930087);
		originYColumn.HeaderText = Resources2.ResolveString(1965930087);
		originYColumn.Name = Resources2.ResolveString(1965930087);
		originYColumn.ToolTipText = Resources2.ResolveString(1965929967);
		originYColumn.Width = 45;
		angleColumn.DataPropertyName = Resources2.ResolveString(1965931326);
		angleColumn.HeaderText = Resources2.ResolveString(1965931326);
		angleColumn.Name = Resources2.ResolveString(1965931326);
		angleColumn.Resizable = DataGridViewTriState.False;
		angleColumn.ToolTipText = Resources2.ResolveString(1965929939);
		angleColumn.Width = 35;
		offsetColumn.DataPropertyName = Resources2.ResolveString(1965930073);
		offsetColumn.HeaderText = Resources2.ResolveString(1965930073);
		offsetColumn.Name = Resources2.ResolveString(1965930073);
		offsetColumn.ToolTipText = Resources2.ResolveString(1965929898);
		offsetColumn.Width = 45;
		deleteRowLabel.BackColor = Color.Gold;
		deleteRowLabel.BorderStyle = BorderStyle.FixedSingle;
		deleteRowLabel.FlatStyle = FlatStyle.Flat;
		deleteRowLabel.Font = new Font(Resources2.ResolveString(1965918379), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		deleteRowLabel.Location = new Point(0, 20);
		deleteRowLabel.Name = Resources2.ResolveString(1965929879);
		deleteRowLabel.Size = new Size(15, 30);
		deleteRowLabel.TabIndex = 11;
		deleteRowLabel.Text = Resources2.ResolveString(1965929862);
		deleteRowLabel.TextAlign = ContentAlignment.MiddleCenter;
		toolTip.SetToolTip(deleteRowLabel, Resources2.ResolveString(1965929086));
		deleteRowLabel.Click += deleteRowLabel_Click;
		deleteRowLabel.MouseDown += deleteRowLabel_MouseDown;
		deleteRowLabel.MouseEnter += deleteRowLabel_MouseEnter;
		deleteRowLabel.MouseLeave += deleteRowLabel_MouseLeave;
		deleteRowLabel.MouseUp += deleteRowLabel_MouseUp;
		addRowLabel.BackColor = Color.Gold;
		addRowLabel.BorderStyle = BorderStyle.FixedSingle;
		addRowLabel.FlatStyle = FlatStyle.Flat;
		addRowLabel.Font = new Font(Resources2.ResolveString(1965918379), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		addRowLabel.Location = new Point(0, 52);
		addRowLabel.Name = Resources2.ResolveString(1965929041);
		addRowLabel.Size = new Size(15, 30);
		addRowLabel.TabIndex = 12;
		addRowLabel.Text = Resources2.ResolveString(1965929024);
		addRowLabel.TextAlign = ContentAlignment.MiddleCenter;
		toolTip.SetToolTip(addRowLabel, Resources2.ResolveString(1965929016));
		addRowLabel.Click += addRowLabel_Click;
		addRowLabel.MouseDown += addRowLabel_MouseDown;
		addRowLabel.MouseEnter += addRowLabel_MouseEnter;
		addRowLabel.MouseLeave += addRowLabel_MouseLeave;
		addRowLabel.MouseUp += addRowLabel_MouseUp;
		offsetXLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		offsetXLabel.AutoSize = true;
		offsetXLabel.Location = new Point(92, 59);
		offsetXLabel.Name = Resources2.ResolveString(1965928976);
		offsetXLabel.Size = new Size(14, 13);
		offsetXLabel.TabIndex = 41;
		offsetXLabel.Text = Resources2.ResolveString(1965931165);
		offsetYLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		offsetYLabel.AutoSize = true;
		offsetYLabel.Location = new Point(142, 59);
		offsetYLabel.Name = Resources2.ResolveString(1965928963);
		offsetYLabel.Size = new Size(14, 13);
		offsetYLabel.TabIndex = 40;
		offsetYLabel.Text = Resources2.ResolveString(1965931184);
		offsetYBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		offsetYBox.BorderStyle = BorderStyle.None;
		offsetYBox.Font = new Font(Resources2.ResolveString(1965918379), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		offsetYBox.Location = new Point(156, 57);
		offsetYBox.Name = Resources2.ResolveString(1965931227);
		offsetYBox.Size = new Size(34, 15);
		offsetYBox.TabIndex = 39;
		offsetYBox.Text = Resources2.ResolveString(1965926479);
		offsetYBox.TextAlign = HorizontalAlignment.Center;
		toolTip.SetToolTip(offsetYBox, Resources2.ResolveString(1965929206));
		offsetYBox.TextChanged += offsetYBox_TextChanged;
		offsetYBox.Validating += offsetYBox_Validating;
		offsetYBox.Validated += offsetYBox_Validated;
		offsetXBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		offsetXBox.BorderStyle = BorderStyle.None;
		offsetXBox.Font = new Font(Resources2.ResolveString(1965918379), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		offsetXBox.Location = new Point(107, 57);
		offsetXBox.Name = Resources2.ResolveString(1965931206);
		offsetXBox.Size = new Size(34, 15);
		offsetXBox.TabIndex = 38;
		offsetXBox.Text = Resources2.ResolveString(1965926479);
		offsetXBox.TextAlign = HorizontalAlignment.Center;
		toolTip.SetToolTip(offsetXBox, Resources2.ResolveString(1965929171));
		offsetXBox.TextChanged += offsetXBox_TextChanged;
		offsetXBox.Validating += offsetXBox_Validating;
		offsetXBox.Validated += offsetXBox_Validated;
		offsetLabel.AutoSize = true;
		offsetLabel.Location = new Point(27, 59);
		offsetLabel.Name = Resources2.ResolveString(1965929134);
		offsetLabel.Size = new Size(34, 13);
		offsetLabel.TabIndex = 37;
		offsetLabel.Text = Resources2.ResolveString(1965929121);
		toolTip.SetToolTip(offsetLabel, Resources2.ResolveString(1965929110));
		degreesLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		degreesLabel.AutoSize = true;
		degreesLabel.Location = new Point(153, 37);
		degreesLabel.Name = Resources2.ResolveString(1965929318);
		degreesLabel.Size = new Size(25, 13);
		degreesLabel.TabIndex = 36;
		degreesLabel.Text = Resources2.ResolveString(1965929305);
		rotationBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		rotationBox.BorderStyle = BorderStyle.None;
		rotationBox.Font = new Font(Resources2.ResolveString(1965918379), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		rotationBox.Location = new Point(107, 35);
		rotationBox.Name = Resources2.ResolveString(1965929295);
		rotationBox.Size = new Size(34, 15);
		rotationBox.TabIndex = 35;
		rotationBox.Text = Resources2.ResolveString(1965926479);
		rotationBox.TextAlign = HorizontalAlignment.Center;
		toolTip.SetToolTip(rotationBox, Resources2.ResolveString(1965929279));
		rotationBox.TextChanged += rotationBox_TextChanged;
		rotationBox.Validating += rotationBox_Validating;
		rotationBox.Validated += rotationBox_Validated;
		rotationLabel.AutoSize = true;
		rotationLabel.Location = new Point(27, 37);
		rotationLabel.Name = Resources2.ResolveString(1965918570);
		rotationLabel.Size = new Size(39, 13);
		rotationLabel.TabIndex = 34;
		rotationLabel.Text = Resources2.ResolveString(1965929240);
		toolTip.SetToolTip(rotationLabel, Resources2.ResolveString(1965929227));
		scaleSeparatorLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		scaleSeparatorLabel.AutoSize = true;
		scaleSeparatorLabel.Location = new Point(142, 15);
		scaleSeparatorLabel.Name = Resources2.ResolveString(1965918537);
		scaleSeparatorLabel.Size = new Size(12, 13);
		scaleSeparatorLabel.TabIndex = 33;
		scaleSeparatorLabel.Text = Resources2.ResolveString(1965929444);
		scaleDenominatorBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		scaleDenominatorBox.BorderStyle = BorderStyle.None;
		scaleDenominatorBox.Font = new Font(Resources2.ResolveString(1965918379), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		scaleDenominatorBox.Location = new Point(156, 13);
		scaleDenominatorBox.Name = Resources2.ResolveString(1965929436);
		scaleDenominatorBox.Size = new Size(34, 15);
		scaleDenominatorBox.TabIndex = 32;
		scaleDenominatorBox.Text = Resources2.ResolveString(1965928193);
		scaleDenominatorBox.TextAlign = HorizontalAlignment.Center;
		toolTip.SetToolTip(scaleDenominatorBox, Resources2.ResolveString(1965929415));
		scaleDenominatorBox.TextChanged += scaleDenominatorBox_TextChanged;
		scaleDenominatorBox.Validating += scaleDenominatorBox_Validating;
		scaleDenominatorBox.Validated += scaleDenominatorBox_Validated;
		scaleNumeratorBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		scaleNumeratorBox.BorderStyle = BorderStyle.None;
		scaleNumeratorBox.Font = new Font(Resources2.ResolveString(1965918379), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		scaleNumeratorBox.Location = new Point(107, 13);
		scaleNumeratorBox.Name = Resources2.ResolveString(1965929384);
		scaleNumeratorBox.Size = new Size(34, 15);
		scaleNumeratorBox.TabIndex = 31;
		scaleNumeratorBox.Text = Resources2.ResolveString(1965928193);
		scaleNumeratorBox.TextAlign = HorizontalAlignment.Center;
		toolTip.SetToolTip(scaleNumeratorBox, Resources2.ResolveString(1965929365));
		scaleNumeratorBox.TextChanged += scaleNumeratorBox_TextChanged;
		scaleNumeratorBox.Validating += scaleNumeratorBox_Validating;
		scaleNumeratorBox.Validated += scaleNumeratorBox_Validated;
		scaleLabel.AutoSize = true;
		scaleLabel.Location = new Point(27, 13);
		scaleLabel.Name = Resources2.ResolveString(1965918352);
		scaleLabel.Size = new Size(46, 13);
		scaleLabel.TabIndex = 0;
		scaleLabel.Text = Resources2.ResolveString(1965928568);
		toolTip.SetToolTip(scaleLabel, Resources2.ResolveString(1965929110));
		targetCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		targetCombo.FlatStyle = FlatStyle.Flat;
		targetCombo.Font = new Font(Resources2.ResolveString(1965918379), 8.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
		targetCombo.FormattingEnabled = true;
		targetCombo.Items.AddRange(new object[] { Resources2.ResolveString(1965918407), Resources2.ResolveString(1965918214) });
		targetCombo.Location = new Point(50, 0);
		targetCombo.Name = Resources2.ResolveString(1965928554);
		targetCombo.Size = new Size(162, 21);
		targetCombo.TabIndex = 2;
		toolTip.SetToolTip(targetCombo, Resources2.ResolveString(1965928540));
		targetCombo.TextChanged += targetCombo_TextChanged;
		orientationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		orientationCombo.FlatStyle = FlatStyle.Flat;
		orientationCombo.Font = new Font(Resources2.ResolveString(1965918379), 8.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
		orientationCombo.FormattingEnabled = true;
		orientationCombo.Items.AddRange(new object[] { Resources2.ResolveString(1965921126), Resources2.ResolveString(1965921146), Resources2.ResolveString(1965921105) });
		orientationCombo.Location = new Point(50, 0);
		orientationCombo.Name = Resources2.ResolveString(1965928495);
		orientationCombo.Size = new Size(162, 21);
		orientationCombo.TabIndex = 3;
		toolTip.SetToolTip(orientationCombo, Resources2.ResolveString(1965928479));
		orientationCombo.TextChanged += orientationCombo_TextChanged;
		cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cancelButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		cancelButton.CausesValidation = false;
		cancelButton.FlatAppearance.BorderSize = 0;
		cancelButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		cancelButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		cancelButton.FlatStyle = FlatStyle.Flat;
		cancelButton.Location = new Point(0, 154);
		cancelButton.Name = Resources2.ResolveString(1965919210);
		cancelButton.Size = new Size(71, 23);
		cancelButton.TabIndex = 0;
		cancelButton.Text = Resources2.ResolveString(1965919194);
		toolTip.SetToolTip(cancelButton, Resources2.ResolveString(1965928692));
		cancelButton.UseVisualStyleBackColor = true;
		cancelButton.Click += cancelButton_Click;
		cancelButton.MouseEnter += cancelButton_MouseEnter;
		cancelButton.MouseLeave += cancelButton_MouseLeave;
		deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		deleteButton.BackColor = Color.Gold;
		deleteButton.FlatAppearance.BorderSize = 0;
		deleteButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		deleteButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		deleteButton.FlatStyle = FlatStyle.Flat;
		deleteButton.ForeColor = SystemColors.ControlText;
		deleteButton.Location = new Point(0, 108);
		deleteButton.Name = Resources2.ResolveString(1965925539);
		deleteButton.Size = new Size(71, 23);
		deleteButton.TabIndex = 16;
		deleteButton.Text = Resources2.ResolveString(1965925523);
		toolTip.SetToolTip(deleteButton, Resources2.ResolveString(1965928678));
		deleteButton.UseVisualStyleBackColor = false;
		deleteButton.Click += deleteButton_Click;
		modifyButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		modifyButton.BackColor = Color.Gold;
		modifyButton.FlatAppearance.BorderSize = 0;
		modifyButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		modifyButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		modifyButton.FlatStyle = FlatStyle.Flat;
		modifyButton.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		modifyButton.ForeColor = SystemColors.ControlText;
		modifyButton.Location = new Point(0, 85);
		modifyButton.Name = Resources2.ResolveString(1965928647);
		modifyButton.Size = new Size(71, 23);
		modifyButton.TabIndex = 15;
		modifyButton.Text = Resources2.ResolveString(1965928630);
		toolTip.SetToolTip(modifyButton, Resources2.ResolveString(1965928616));
		modifyButton.UseVisualStyleBackColor = false;
		modifyButton.Click += modifyButton_Click;
		createButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		createButton.BackColor = Color.Gold;
		createButton.FlatAppearance.BorderSize = 0;
		createButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		createButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		createButton.FlatStyle = FlatStyle.Flat;
		createButton.ForeColor = SystemColors.ControlText;
		createButton.Location = new Point(0, 62);
		createButton.Name = Resources2.ResolveString(1965928582);
		createButton.Size = new Size(71, 23);
		createButton.TabIndex = 15;
		createButton.Text = Resources2.ResolveString(1965928825);
		toolTip.SetToolTip(createButton, Resources2.ResolveString(1965928815));
		createButton.UseVisualStyleBackColor = false;
		createButton.Click += createButton_Click;
		createPlaceholder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		createPlaceholder.FlatStyle = FlatStyle.Flat;
		createPlaceholder.ForeColor = Color.Gray;
		createPlaceholder.Location = new Point(0, 62);
		createPlaceholder.Name = Resources2.ResolveString(1965928789);
		createPlaceholder.Size = new Size(71, 23);
		createPlaceholder.TabIndex = 500;
		createPlaceholder.Text = Resources2.ResolveString(1965928825);
		createPlaceholder.TextAlign = ContentAlignment.MiddleCenter;
		toolTip.SetToolTip(createPlaceholder, Resources2.ResolveString(1965928776));
		createPlaceholder.Visible = false;
		modifyPlaceholder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		modifyPlaceholder.FlatStyle = FlatStyle.Flat;
		modifyPlaceholder.ForeColor = Color.Gray;
		modifyPlaceholder.Location = new Point(0, 85);
		modifyPlaceholder.Name = Resources2.ResolveString(1965928733);
		modifyPlaceholder.Size = new Size(71, 23);
		modifyPlaceholder.TabIndex = 501;
		modifyPlaceholder.Text = Resources2.ResolveString(1965928630);
		modifyPlaceholder.TextAlign = ContentAlignment.MiddleCenter;
		toolTip.SetToolTip(modifyPlaceholder, Resources2.ResolveString(1965928716));
		modifyPlaceholder.Visible = false;
		deletePlaceholder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		deletePlaceholder.FlatStyle = FlatStyle.Flat;
		deletePlaceholder.ForeColor = Color.Gray;
		deletePlaceholder.Location = new Point(0, 108);
		deletePlaceholder.Name = Resources2.ResolveString(1965928946);
		deletePlaceholder.Size = new Size(71, 23);
		deletePlaceholder.TabIndex = 502;
		deletePlaceholder.Text = Resources2.ResolveString(1965925523);
		deletePlaceholder.TextAlign = ContentAlignment.MiddleCenter;
		toolTip.SetToolTip(deletePlaceholder, Resources2.ResolveString(1965928930));
		deletePlaceholder.Visible = false;
		alternateButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		alternateButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		alternateButton.FlatAppearance.BorderSize = 0;
		alternateButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
		alternateButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
		alternateButton.FlatStyle = FlatStyle.Flat;
		alternateButton.Location = new Point(0, 131);
		alternateButton.Name = Resources2.ResolveString(1965925635);
		alternateButton.Size = new Size(71, 23);
		alternateButton.TabIndex = 17;
		alternateButton.Text = Resources2.ResolveString(1965926138);
		toolTip.SetToolTip(alternateButton, Resources2.ResolveString(1965928905));
		alternateButton.UseCompatibleTextRendering = true;
		alternateButton.UseVisualStyleBackColor = true;
		alternateButton.Click += alternateButton_Click;
		alternatePlaceholder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		alternatePlaceholder.FlatStyle = FlatStyle.Flat;
		alternatePlaceholder.ForeColor = Color.Honeydew;
		alternatePlaceholder.Location = new Point(0, 131);
		alternatePlaceholder.Name = Resources2.ResolveString(1965928880);
		alternatePlaceholder.Size = new Size(71, 23);
		alternatePlaceholder.TabIndex = 503;
		alternatePlaceholder.Text = Resources2.ResolveString(1965926138);
		alternatePlaceholder.TextAlign = ContentAlignment.MiddleCenter;
		toolTip.SetToolTip(alternatePlaceholder, Resources2.ResolveString(1965920632));
		alternatePlaceholder.Visible = false;
		helpPicture.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		helpPicture.BackColor = Color.Transparent;
		helpPicture.Image = (Image)resources.GetObject(Resources2.ResolveString(1965921342));
		helpPicture.Location = new Point(54, 160);
		helpPicture.Name = Resources2.ResolveString(1965921319);
		helpPicture.Size = new Size(17, 17);
		helpPicture.TabIndex = 14;
		helpPicture.TabStop = false;
		toolTip.SetToolTip(helpPicture, Resources2.ResolveString(1965928866));
		editGridsRadio.AutoSize = true;
		editGridsRadio.Location = new Point(62, 9);
		editGridsRadio.Name = Resources2.ResolveString(1965928839);
		editGridsRadio.Size = new Size(56, 17);
		editGridsRadio.TabIndex = 9;
		editGridsRadio.Text = Resources2.ResolveString(1965936247);
		toolTip.SetToolTip(editGridsRadio, Resources2.ResolveString(1965936234));
		editGridsRadio.UseVisualStyleBackColor = true;
		editGridsRadio.CheckedChanged += editGridsRadio_CheckedChanged;
		transformRadio.AutoSize = true;
		transformRadio.Checked = true;
		transformRadio.Location = new Point(128, 9);
		transformRadio.Name = Resources2.ResolveString(1965936175);
		transformRadio.Size = new Size(60, 17);
		transformRadio.TabIndex = 10;
		transformRadio.TabStop = true;
		transformRadio.Text = Resources2.ResolveString(1965936159);
		toolTip.SetToolTip(transformRadio, Resources2.ResolveString(1965936146));
		transformRadio.UseVisualStyleBackColor = true;
		nameBox.BorderStyle = BorderStyle.None;
		nameBox.Font = new Font(Resources2.ResolveString(1965918379), 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
		nameBox.Location = new Point(50, 0);
		nameBox.Name = Resources2.ResolveString(1965931841);
		nameBox.Size = new Size(233, 16);
		nameBox.TabIndex = 1;
		toolTip.SetToolTip(nameBox, Resources2.ResolveString(1965936352));
		usageBox.Dock = DockStyle.Fill;
		usageBox.Location = new Point(50, 0);
		usageBox.Multiline = true;
		usageBox.Name = Resources2.ResolveString(1965936319);
		usageBox.Size = new Size(230, 170);
		usageBox.TabIndex = 0;
		usageBox.TabStop = false;
		toolTip.SetToolTip(usageBox, Resources2.ResolveString(1965936305));
		previewPicture.Dock = DockStyle.Fill;
		previewPicture.Location = new Point(0, 0);
		previewPicture.Name = Resources2.ResolveString(1965936488);
		previewPicture.Size = new Size(228, 321);
		previewPicture.TabIndex = 1;
		previewPicture.TabStop = false;
		toolTip.SetToolTip(previewPicture, Resources2.ResolveString(1965936470));
		bottomPanel.Controls.Add(zoomTrackBar);
		bottomPanel.Controls.Add(unitsGroup);
		bottomPanel.Controls.Add(styleGroup);
		bottomPanel.Dock = DockStyle.Bottom;
		bottomPanel.Location = new Point(0, 321);
		bottomPanel.Name = Resources2.ResolveString(1965936392);
		bottomPanel.Size = new Size(228, 49);
		bottomPanel.TabIndex = 17;
		unitsGroup.Controls.Add(metricRadio);
		unitsGroup.Controls.Add(imperialRadio);
		unitsGroup.Dock = DockStyle.Right;
		unitsGroup.FlatStyle = FlatStyle.Flat;
		unitsGroup.Location = new Point(178, 0);
		unitsGroup.Margin = new Padding(6);
		unitsGroup.Name = Resources2.ResolveString(1965931157);
		unitsGroup.Padding = new Padding(0, 3, 0, 3);
		unitsGroup.Size = new Size(50, 49);
		unitsGroup.TabIndex = 8;
		unitsGroup.TabStop = false;
		unitsGroup.Text = Resources2.ResolveString(1965936635);
		styleGroup.Controls.Add(styleRadio2);
		styleGroup.Controls.Add(styleRadio1);
		styleGroup.Dock = DockStyle.Left;
		styleGroup.FlatStyle = FlatStyle.Flat;
		styleGroup.Location = new Point(0, 0);
		styleGroup.Margin = new Padding(0);
		styleGroup.Name = Resources2.ResolveString(1965922009);
		styleGroup.Size = new Size(49, 49);
		styleGroup.TabIndex = 6;
		styleGroup.TabStop = false;
		styleGroup.Text = Resources2.ResolveString(1965936624);
		errorProvider.ContainerControl = this;
		eventLog.SynchronizingObject = this;
		previewPanel.Controls.Add(previewPicture);
		previewPanel.Dock = DockStyle.Fill;
		previewPanel.Location = new Point(0, 0);
		previewPanel.Name = Resources2.ResolveString(1965918392);
		previewPanel.Size = new Size(228, 321);
		previewPanel.TabIndex = 18;
		editPanel.Controls.Add(lowerPanel);
		editPanel.Controls.Add(namePanel);
		editPanel.Dock = DockStyle.Fill;
		editPanel.Location = new Point(0, 0);
		editPanel.Name = Resources2.ResolveString(1965925332);
		editPanel.Size = new Size(280, 197);
		editPanel.TabIndex = 25;
		lowerPanel.Controls.Add(buttonPanel);
		lowerPanel.Controls.Add(settingsHostPanel);
		lowerPanel.Dock = DockStyle.Fill;
		lowerPanel.Location = new Point(0, 20);
		lowerPanel.Name = Resources2.ResolveString(1965936613);
		lowerPanel.Size = new Size(280, 177);
		lowerPanel.TabIndex = 2;
		buttonPanel.Controls.Add(helpPicture);
		buttonPanel.Controls.Add(createPlaceholder);
		buttonPanel.Controls.Add(modifyPlaceholder);
		buttonPanel.Controls.Add(deletePlaceholder);
		buttonPanel.Controls.Add(alternatePlaceholder);
		buttonPanel.Controls.Add(createButton);
		buttonPanel.Controls.Add(modifyButton);
		buttonPanel.Controls.Add(deleteButton);
		buttonPanel.Controls.Add(alternateButton);
		buttonPanel.Controls.Add(cancelButton);
		buttonPanel.CausesValidation = false;
		buttonPanel.Dock = DockStyle.Fill;
		buttonPanel.Location = new Point(209, 0);
		buttonPanel.Name = Resources2.ResolveString(1965936599);
		buttonPanel.Size = new Size(71, 177);
		buttonPanel.TabIndex = 48;
		settingsHostPanel.Controls.Add(settingsPanel);
		settingsHostPanel.Dock = DockStyle.Left;
		settingsHostPanel.Location = new Point(0, 0);
		settingsHostPanel.Name = Resources2.ResolveString(1965936585);
		settingsHostPanel.Size = new Size(209, 177);
		settingsHostPanel.TabIndex = 47;
		settingsPanel.Controls.Add(transformPanel);
		settingsPanel.Controls.Add(modeGroup);
		settingsPanel.Controls.Add(orientationPanel);
		settingsPanel.Controls.Add(targetPanel);
		settingsPanel.Dock = DockStyle.Fill;
		settingsPanel.Location = new Point(0, 0);
		settingsPanel.Name = Resources2.ResolveString(1965936572);
		settingsPanel.Size = new Size(209, 177);
		settingsPanel.TabIndex = 46;
		modeGroup.Controls.Add(rowCountLabel);
		modeGroup.Controls.Add(transformRadio);
		modeGroup.Controls.Add(editGridsRadio);
		modeGroup.Dock = DockStyle.Top;
		modeGroup.Location = new Point(0, 40);
		modeGroup.Name = Resources2.ResolveString(1965936559);
		modeGroup.Size = new Size(209, 32);
		modeGroup.TabIndex = 41;
		modeGroup.TabStop = false;
		modeGroup.Text = Resources2.ResolveString(1965936543);
		rowCountLabel.AutoSize = true;
		rowCountLabel.Location = new Point(27, 13);
		rowCountLabel.Name = Resources2.ResolveString(1965936526);
		rowCountLabel.Size = new Size(13, 13);
		rowCountLabel.TabIndex = 0;
		rowCountLabel.Text = Resources2.ResolveString(1965926479);
		rowCountLabel.Visible = false;
		orientationPanel.Controls.Add(orientationLabel);
		orientationPanel.Controls.Add(orientationCombo);
		orientationPanel.Dock = DockStyle.Top;
		orientationPanel.Location = new Point(0, 20);
		orientationPanel.Name = Resources2.ResolveString(1965935743);
		orientationPanel.Size = new Size(209, 20);
		orientationPanel.TabIndex = 43;
		orientationLabel.Dock = DockStyle.Left;
		orientationLabel.Location = new Point(0, 0);
		orientationLabel.Name = Resources2.ResolveString(1965935730);
		orientationLabel.Size = new Size(50, 20);
		orientationLabel.TabIndex = 44;
		orientationLabel.Text = Resources2.ResolveString(1965935716);
		targetPanel.Controls.Add(targetLabel);
		targetPanel.Controls.Add(targetCombo);
		targetPanel.Dock = DockStyle.Top;
		targetPanel.Location = new Point(0, 0);
		targetPanel.Name = Resources2.ResolveString(1965935699);
		targetPanel.Size = new Size(209, 20);
		targetPanel.TabIndex = 42;
		targetLabel.Dock = DockStyle.Left;
		targetLabel.Location = new Point(0, 0);
		targetLabel.Name = Resources2.ResolveString(1965935686);
		targetLabel.Size = new Size(50, 20);
		targetLabel.TabIndex = 43;
		targetLabel.Text = Resources2.ResolveString(1965935672);
		namePanel.Controls.Add(nameLabel);
		namePanel.Controls.Add(nameBox);
		namePanel.Dock = DockStyle.Top;
		namePanel.Location = new Point(0, 0);
		namePanel.Name = Resources2.ResolveString(1965918710);
		namePanel.Size = new Size(280, 20);
		namePanel.TabIndex = 45;
		nameLabel.Dock = DockStyle.Left;
		nameLabel.Location = new Point(0, 0);
		nameLabel.Name = Resources2.ResolveString(1965935658);
		nameLabel.Size = new Size(50, 20);
		nameLabel.TabIndex = 44;
		nameLabel.Text = Resources2.ResolveString(1965935645);
		rightPanel.Controls.Add(splitContainer);
		rightPanel.Dock = DockStyle.Right;
		rightPanel.Location = new Point(228, 0);
		rightPanel.Name = Resources2.ResolveString(1965918484);
		rightPanel.Size = new Size(280, 370);
		rightPanel.TabIndex = 15;
		splitContainer.Dock = DockStyle.Fill;
		splitContainer.Location = new Point(0, 0);
		splitContainer.Name = Resources2.ResolveString(1965935631);
		splitContainer.Orientation = Orientation.Horizontal;
		splitContainer.Panel1.Controls.Add(usageBox);
		splitContainer.Panel1.Controls.Add(usageLabel);
		splitContainer.Panel1MinSize = 100;
		splitContainer.Panel2.Controls.Add(editPanel);
		splitContainer.Panel2MinSize = 150;
		splitContainer.Size = new Size(280, 370);
		splitContainer.SplitterDistance = 170;
		splitContainer.SplitterWidth = 3;
		splitContainer.TabIndex = 29;
		usageLabel.Dock = DockStyle.Left;
		usageLabel.Location = new Point(0, 0);
		usageLabel.Name = Resources2.ResolveString(1965918508);
		usageLabel.Size = new Size(50, 170);
		usageLabel.TabIndex = 0;
		usageLabel.Text = Resources2.ResolveString(1965935865);
		usageLabel.TextAlign = ContentAlignment.MiddleCenter;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.None;
		BackColor = Color.Gold;
		ClientSize = new Size(508, 370);
		Controls.Add(previewPanel);
		Controls.Add(bottomPanel);
		Controls.Add(rightPanel);
		HelpButton = true;
		Icon = (Icon)resources.GetObject(Resources2.ResolveString(1965920830));
		MaximizeBox = false;
		MinimizeBox = false;
		MinimumSize = new Size(400, 400);
		Name = Resources2.ResolveString(1965935848);
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Show;
		StartPosition = FormStartPosition.CenterParent;
		Text = Resources2.ResolveString(1965917249);
		TopMost = true;
		HelpButtonClicked += FillPatternForm_HelpButtonClicked;
		Load += FillPatternForm_Load;
		DoubleClick += FillPatternForm_DoubleClick;
		Resize += FillPatternForm_Resize;
		((ISupportInitialize)zoomTrackBar).EndInit();
		transformPanel.ResumeLayout(false);
		transformPanel.PerformLayout();
		gridPanel.ResumeLayout(false);
		((ISupportInitialize)gridView).EndInit();
		((ISupportInitialize)helpPicture).EndInit();
		((ISupportInitialize)previewPicture).EndInit();
		bottomPanel.ResumeLayout(false);
		unitsGroup.ResumeLayout(false);
		unitsGroup.PerformLayout();
		styleGroup.ResumeLayout(false);
		styleGroup.PerformLayout();
		((ISupportInitialize)errorProvider).EndInit();
		((ISupportInitialize)eventLog).EndInit();
		previewPanel.ResumeLayout(false);
		editPanel.ResumeLayout(false);
		lowerPanel.ResumeLayout(false);
		buttonPanel.ResumeLayout(false);
		settingsHostPanel.ResumeLayout(false);
		settingsPanel.ResumeLayout(false);
		modeGroup.ResumeLayout(false);
		modeGroup.PerformLayout();
		orientationPanel.ResumeLayout(false);
		targetPanel.ResumeLayout(false);
		namePanel.ResumeLayout(false);
		namePanel.PerformLayout();
		rightPanel.ResumeLayout(false);
		splitContainer.Panel1.ResumeLayout(false);
		splitContainer.Panel1.PerformLayout();
		splitContainer.Panel2.ResumeLayout(false);
		((ISupportInitialize)splitContainer).EndInit();
		splitContainer.ResumeLayout(false);
		ResumeLayout(false);
	}
}
