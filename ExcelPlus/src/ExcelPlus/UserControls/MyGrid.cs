/*
 * Provides two grid controls built on RichEditGrid. MyScrollGrid keeps a list of Ctrl-clicked row
 * numbers, filled by its WndProc and painted in the owner-draw handler. It also adds middle-button
 * panning: a middle press draws a direction icon, locks the grid and subscribes to Ins.MsgFilter,
 * so later mouse messages drive the state in mouseHandInfo. While that state is Mouse_Move, a
 * thread-pool loop scrolls TopRow and LeftCol at a speed taken from the pointer's distance, until
 * a wheel turn or left click calls StopMouseHand. MyGrid adds row auto-append while typing, key
 * blocking for copy, cut and delete, column sums, distinct-value lists, name lookups, and
 * right-click retargeting.
 */
using Ins = ExcelPlus.Fun;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace ExcelPlus.UserControls
{
    class MyScrollGrid : RichEditGrid
    {
        /// <summary>
        /// Row numbers highlighted by Ctrl-click; the owner-draw handler reads it on every cell
        /// paint.
        /// </summary>
        List<int> selectedRows = null;
        StringFormat stringFormat;
        /// <summary>
        /// Row under the pointer at the last Ctrl+left press; a left release compares against it to
        /// detect a drag.
        /// </summary>
        int downRow;
        MouseHandInfo mouseHandInfo;
        Region region;
        Graphics g;
        /// <summary>
        /// Holds client coordinates when set in WndProc but screen coordinates when set in the
        /// filter handler, so its meaning depends on the last writer.
        /// </summary>
        Point point;
        Form form;
        /// <summary>
        /// Locked value saved on a middle press so StopMouseHand can restore it after panning
        /// forces Locked to true.
        /// </summary>
        bool isLocked;

        /// <summary>
        /// The getter returns the stored list itself, so callers that edit it change the
        /// highlighted rows.
        /// </summary>
        public List<int> SelectedRows
        {
            get
            {
                // Each read removes row 0 from the stored list, so the fixed row is never reported
                // even if a selection range put it there.
                selectedRows.Remove(0);
                return selectedRows;
            }
            set
            {
                selectedRows = value;
            }
        }

        /// <summary>
        /// Captures Ins.FMain so panning can set that form's cursor as well as the grid's.
        /// </summary>
        public MyScrollGrid()
        {
            form = Ins.FMain;
            selectedRows = new List<int>();
            DrawMode = FlexCell.DrawModeEnum.OwnerDraw;
            OwnerDrawCell += new FlexCell.Grid.OwnerDrawCellEventHandler(MyScrollGrid_OwnerDrawCell);
            stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // This static WinForms switch turns off the cross-thread access check for every
            // control, so the thread-pool drawing and scrolling code does not raise that
            // exception.
            CheckForIllegalCrossThreadCalls = false;
        }

        // mono has no user32 GetKeyboardState: only the Ctrl key (0x11) that the callers read is filled in.
        static bool GetKeyboardState(byte[] keys) { keys[0x11] = (byte)((Control.ModifierKeys & Keys.Control) != 0 ? 128 : 0); return true; }
        /// <summary>
        /// Reused key-state buffer; only index 0x11 is ever written by the helper above.
        /// </summary>
        byte[] bytes = new byte[256];

        /// <summary>
        /// For a highlighted row, every cell gets a light sky blue fill, and only column 0 also
        /// draws its row number and sets Handled to true. Rows not in the list have Handled set to
        /// false.
        /// </summary>
        private void MyScrollGrid_OwnerDrawCell(object Sender, FlexCell.Grid.OwnerDrawCellEventArgs e)
        {
            if (selectedRows.Count > 0 && selectedRows.Contains(e.Row))
            {
                Rectangle rect = this.Cell(e.Row, e.Col).Bounds;
                e.Graphics.FillRectangle(Brushes.LightSkyBlue, rect);
                if (e.Col == 0)
                {
                    e.Graphics.DrawString(e.Row.ToString(), this.Font, Brushes.Snow, rect, stringFormat);
                    e.Handled = true;
                }
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Ends panning. Focus is moved back with a reverse SelectNextControl and the grid is
        /// refreshed to paint over the icon. Setting handState to None makes the MouseHandProcess
        /// loop exit on its next check. A new delegate with the same target and method removes the
        /// earlier subscription.
        /// </summary>
        private void StopMouseHand()
        {
            ParentForm.SelectNextControl(this, false, true, false, true);
            this.Refresh();
            Ins.IsHookControl = false;
            Ins.MsgFilter.MessageEvent -= new MessageFilter.MessageHandler(MsgFilter_MessageEvent);
            mouseHandInfo.handState = MouseHandStateEnum.None;
            this.Cursor = null;
            form.Cursor = null;
            if (g != null)
            {
                g.Dispose();
            }
            try
            {
                // Reselects the single cell under the pointer; any exception from this is
                // swallowed so the cleanup below still runs.
                Range(MouseRow, MouseCol, MouseRow, MouseCol).SelectCells();
            }
            catch
            {

            }
            // Puts back the Locked value saved in isLocked when the middle button was pressed.
            if (this.Locked != isLocked)
            {
                this.Locked = isLocked;
            }
        }

        protected override void WndProc(ref Message m)
        {            
            switch (m.Msg)
            {
                case 0x0207://按下中键
                    // A middle press while panning is already active is dropped here without
                    // reaching the grid; the filter handler deals with it instead.
                    if (mouseHandInfo.handState != MouseHandStateEnum.None)
                    {
                        return;
                    }
                    // The low and high words of lParam are cast to short so client coordinates
                    // left of or above the control stay negative.
                    point = new Point((short)(m.LParam.ToInt32() & 0xFFFF), (short)(m.LParam.ToInt32() >> 16));
                    #region 按下中键的光标图标
                    int x = point.X;
                    int y = point.Y;
                    int lineLength = 1;
                    g = this.CreateGraphics();
                    this.region = new Region();
                    region.MakeEmpty();
                    // Each arrow is five one-pixel strips that grow by 2 pixels per step. For the
                    // left arrow, i=0 gives a 1x2 strip at x-12 and i=4 gives a 1x10 strip at x-8,
                    // so the tip points outward; the other three loops mirror this.
                    for (int i = 0; i < 5; i++)
                    {
                        Rectangle rect = new Rectangle(x - 11 - lineLength + i, y - 1 - i, 1, 2 * (i + 1));
                        region.Union(rect);
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        Rectangle rect = new Rectangle(x + 10 + lineLength - i, y - 1 - i, 1, 2 * (i + 1));
                        region.Union(rect);
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        Rectangle rect = new Rectangle(x - 1 - i, y - 11 - lineLength + i, 2 * (i + 1), 1);
                        region.Union(rect);
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        Rectangle rect = new Rectangle(x - 1 - i, y + 10 + lineLength - i, 2 * (i + 1), 1);
                        region.Union(rect);
                    }
                    // These three rectangles add a small dot at the centre of the icon.
                    Rectangle rect1 = new Rectangle(x - 1, y - 2, 2, 1);
                    region.Union(rect1);
                    Rectangle rect2 = new Rectangle(x - 2, y - 1, 4, 2);
                    region.Union(rect2);
                    Rectangle rect3 = new Rectangle(x - 1, y + 1, 2, 1);
                    region.Union(rect3);
                    #endregion
                    // mouseHandInfo.point stores screen coordinates from Control.MousePosition,
                    // matching how the filter handler reads the pointer later.
                    mouseHandInfo.handState = MouseHandStateEnum.MButton_Down;
                    mouseHandInfo.point = Control.MousePosition;
                    this.Cursor = Cursors.NoMove2D;
                    Ins.IsHookControl = true;
                    // The grid is locked during panning so keys and clicks do not edit cells;
                    // StopMouseHand restores the saved value.
                    isLocked = this.Locked;
                    this.Locked = true;
                    ParentForm.SelectNextControl(this, true, true, false, true);
                    Ins.MsgFilter.MessageEvent += new MessageFilter.MessageHandler(MsgFilter_MessageEvent);
                    // The icon is painted once here; MouseHandProcess repaints it on each scroll
                    // pass. base.WndProc is not called, so the grid never sees this press.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(DrawHand));
                    break;
                case 0x0201://按下鼠标左键
                    GetKeyboardState(bytes);
                    // Ctrl held: build or toggle the highlighted-row list. Example: with rows 3 to
                    // 5 selected and an empty list, Ctrl-clicking row 8 gives {3,4,5,8}, and
                    // Ctrl-clicking row 4 afterwards gives {3,5,8}.
                    if (bytes[0x11] >= 128)
                    {
                        downRow = MouseRow;
                        // The first Ctrl-click seeds the list from the current selection range,
                        // but only when its first row is above 0.
                        if (selectedRows.Count == 0)
                        {
                            if (Selection.FirstRow > 0)
                            {
                                for (int i = Selection.FirstRow; i <= Selection.LastRow; i++)
                                {
                                    selectedRows.Add(i);
                                }
                            }                            
                            if (!selectedRows.Contains(downRow))
                            {
                                selectedRows.Add(MouseRow);
                            }
                        }
                        else
                        {
                            if (selectedRows.Contains(MouseRow))
                            {
                                selectedRows.Remove(MouseRow);
                            }
                            else
                            {
                                selectedRows.Add(MouseRow);
                            }
                        }
                    }
                    else
                    {
                        // A plain left click drops every highlighted row.
                        selectedRows.Clear();                        
                    }
                    this.Refresh();
                    // The message still goes to the grid after the list update, so normal cell
                    // selection continues.
                    base.WndProc(ref m);
                    break;
                case 0x0202://放开鼠标左键
                    // The row differs from the press row only after a drag. With Ctrl held, every
                    // row of the grid's current selection is then merged into the list, skipping
                    // duplicates.
                    if (downRow != MouseRow)
                    {
                        GetKeyboardState(bytes);
                        if (bytes[0x11] >= 128)
                        {
                            for (int i = Selection.FirstRow; i <= Selection.LastRow; i++)
                            {
                                if (!selectedRows.Contains(i))
                                {
                                    selectedRows.Add(i);
                                }
                            }
                        }
                        this.Refresh();
                    }
                    base.WndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// 绘制光标图形
        /// </summary>
        /// <param name="ob"></param>
        void DrawHand(object ob)
        {
            // Locks on the shared Graphics object while filling the icon region. Any exception
            // from FillRegion is swallowed, so a failed paint does not end the calling loop.
            Monitor.Enter(g);
            try
            {
                g.FillRegion(Brushes.DarkGray, region);
            }
            catch { }
            Monitor.Exit(g);
        }

        /// <summary>
        /// Receives messages from Ins.MsgFilter only while panning is subscribed, and moves
        /// handState between MButton_Down, Mouse_Move and None.
        /// </summary>
        private void MsgFilter_MessageEvent(Message msg)
        {
            switch (msg.Msg)
            {
                case 0x020A://滚动滚轮
                    // Turning the wheel cancels panning at once.
                    StopMouseHand();
                    break;
                case 0x0207://按下中
                    // A repeated middle press while active re-anchors the origin at the current
                    // pointer position.
                    if (mouseHandInfo.handState != MouseHandStateEnum.None)
                    {
                        mouseHandInfo.handState = MouseHandStateEnum.MButton_Down;
                        mouseHandInfo.point = Control.MousePosition;
                    }
                    break;
                case 0x0208://放开中键
                    // Press and release without moving switches to Mouse_Move with Hand_Up, so
                    // panning goes on with the button released until a left click. In other states
                    // a release only stops panning when handType is Wait_Leave.
                    if (mouseHandInfo.handState == MouseHandStateEnum.MButton_Down)
                    {
                        mouseHandInfo.handState = MouseHandStateEnum.Mouse_Move;
                        mouseHandInfo.handType = MouseHandTypeEnum.Hand_Up;
                    }
                    else if (mouseHandInfo.handType == MouseHandTypeEnum.Wait_Leave)
                    {
                        StopMouseHand();
                    }
                    break;
                case 0x201://按左键
                case 0x202://放开左键
                    // A left press or release ends panning only once it is moving, not during the
                    // first MButton_Down phase.
                    if (mouseHandInfo.handState == MouseHandStateEnum.Mouse_Move)
                    {
                        StopMouseHand();
                    }
                    break;
                case 0x200://移动
                    // Reads the pointer in screen coordinates so it can be compared with
                    // mouseHandInfo.point.
                    point = Control.MousePosition;
                    if (mouseHandInfo.handState != MouseHandStateEnum.None)
                    {
                        if (mouseHandInfo.handState == MouseHandStateEnum.MButton_Down)
                        {
                            mouseHandInfo.handState = MouseHandStateEnum.Mouse_Move;
                            mouseHandInfo.handType = MouseHandTypeEnum.Hand_Down;
                        }
                        // Straight-line distance from the origin, truncated to an int; for
                        // example, 30 right and 40 up gives 50.
                        mouseHandInfo.distance = (int)Math.Sqrt((mouseHandInfo.point.Y - point.Y) * (mouseHandInfo.point.Y - point.Y)
                            + (point.X - mouseHandInfo.point.X) * (point.X - mouseHandInfo.point.X));
                        // Inside 13 pixels is a dead zone: the neutral cursor is shown and the
                        // stored angle is reset to 0. MouseHandProcess does not scroll while the
                        // distance is under 13.
                        if (mouseHandInfo.distance < 13)
                        {
                            this.Cursor = Cursors.NoMove2D;
                            mouseHandInfo.angel = 0;
                            break;
                        }
                        try
                        {
                            // Starts the scroll loop only if isRun shows it is not already
                            // running.
                            if (!mouseHandInfo.isRun)
                            {
                                ThreadPool.QueueUserWorkItem(new WaitCallback(MouseHandProcess));
                            }
                            // The Y difference is reversed because screen Y grows downward, so
                            // pointing up gives a positive angle.
                            double x = (double)mouseHandInfo.point.Y - (double)point.Y;
                            double x1 = (double)point.X - (double)mouseHandInfo.point.X;
                            // The angle is in degrees within -180 to 180. For example, 40 right
                            // and 40 up gives about 45, which selects PanNE.
                            float angel = (float)(Math.Atan2(x, x1) * 180 / 3.14);
                            mouseHandInfo.angel = angel;
                            // The branches split the circle into eight 45-degree sectors centred
                            // on the compass directions, each setting the matching pan cursor on
                            // the grid and on the form.
                            if (-22.5 < angel && angel <= 22.5)
                            {
                                this.Cursor = Cursors.PanEast;
                                form.Cursor = Cursors.PanEast;
                            }
                            else if (22.5 < angel && angel <= 67.5)
                            {
                                this.Cursor = Cursors.PanNE;
                                form.Cursor = Cursors.PanNE;
                            }
                            else if (67.5 < angel && angel <= 112.5)
                            {
                                this.Cursor = Cursors.PanNorth;
                                form.Cursor = Cursors.PanNorth;
                            }
                            else if (112.5 < angel && angel <= 157.5)
                            {
                                this.Cursor = Cursors.PanNW;
                                form.Cursor = Cursors.PanNW;
                            }
                            else if ((int)angel == 180)
                            {
                                this.Cursor = Cursors.PanWest;
                                form.Cursor = Cursors.PanWest;
                            }
                            else if (-180 < angel && angel < -157 || 157.5 < angel && angel < 180)
                            {
                                this.Cursor = Cursors.PanWest;
                                form.Cursor = Cursors.PanWest;
                            }
                            else if (-157.5 <= angel && angel < -112.5)
                            {
                                this.Cursor = Cursors.PanSW;
                                form.Cursor = Cursors.PanSW;
                            }
                            else if (-112.5 <= angel && angel < -67.5)
                            {
                                this.Cursor = Cursors.PanSouth;
                                form.Cursor = Cursors.PanSouth;
                            }
                            else if (-67.5 <= angel && angel < -22.5)
                            {
                                this.Cursor = Cursors.PanSE;
                                form.Cursor = Cursors.PanSE;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.ToString(), "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// 与鼠标右小角水平滚动条滚动
        /// </summary>
        /// <param name="step"></param>
        void HandHScroll(int step)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(HandHScroll), step);
                return;
            }
            // Positive steps raise LeftCol, which scrolls the view to the right. Invoke blocks the
            // pool thread until the UI thread has run the same method, which then takes the direct
            // path.
            LeftCol += step;
        }

        /// <summary>
        /// 鼠标右小角垂直滚动条滚动
        /// </summary>
        /// <param name="step"></param>
        void HandVScroll(int step)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(HandVScroll), step);
                return;
            }
            // Positive steps raise TopRow, which scrolls down, so upward angles pass negative
            // steps.
            TopRow += step;
        }

        /// <summary>
        /// 处理鼠标小图标
        /// </summary>
        /// <param name="ob"></param>
        void MouseHandProcess(object ob)
        {
            // This runs on a thread-pool thread; the scroll helpers hand each grid change to the
            // UI thread through Invoke. isRun is a plain field with no locking, so two work items
            // can start if moves arrive close together.
            mouseHandInfo.isRun = true;
            // Loops until another handler sets handState away from Mouse_Move, for example
            // StopMouseHand setting it to None.
            while (mouseHandInfo.handState == MouseHandStateEnum.Mouse_Move)
            {
                // The icon is repainted on each pass because scrolling redraws the grid over it.
                DrawHand(0);
                if (mouseHandInfo.distance < 10)
                {
                    mouseHandInfo.distance = 10;
                }
                // The delay falls as the distance grows, with distances under 10 treated as 10.
                // For example, distance 100 gives 250 ms, distance 50 gives 500 capped to 300, and
                // distance 300 gives 83, which becomes 50.
                int interval = 25000 / mouseHandInfo.distance;
                if (interval > 300)
                {
                    interval = 300;
                }
                else if (interval < 100)
                {
                    interval = 50;
                }
                Thread.Sleep(interval);
                // Rate grows in bands by distance: 100 gives 100/10 = 10, 250 gives 62500/500 =
                // 125, 400 gives 160000/50 = 3200, and 600 gives 360000/20 = 18000 rows or columns
                // per step.
                if (13 <= mouseHandInfo.distance)
                {
                    float length = mouseHandInfo.distance;
                    if (length > 500)
                    {
                        mouseHandInfo.rate = (int)(length * length / 20);
                    }
                    else if (length > 300)
                    {
                        mouseHandInfo.rate = (int)(length * length / 50);
                    }
                    else if (length > 200)
                    {
                        mouseHandInfo.rate = (int)(length * length / 500);
                    }
                    else
                    {
                        mouseHandInfo.rate = (int)(length / 10);
                    }
                    // The rate is never below 1. Diagonal moves scale it by 0.7 and truncate, so a
                    // rate of 1 gives a step of 0 on diagonals.
                    if (mouseHandInfo.rate < 1)
                    {
                        mouseHandInfo.rate = 1;
                    }
                    try
                    {
                        float angel = mouseHandInfo.angel;
                        // Uses the same sectors as the cursor choice. East and west change
                        // LeftCol, north and south change TopRow, and diagonals change both at 0.7
                        // of the rate.
                        if (-22.5 < angel && angel <= 22.5)
                        {
                            HandHScroll((int)mouseHandInfo.rate);
                        }
                        else if (22.5 < angel && angel <= 67.5)
                        {
                            HandHScroll((int)(mouseHandInfo.rate * 0.7f));
                            HandVScroll((int)(-(mouseHandInfo.rate * 0.7f)));
                        }
                        else if (67.5 < angel && angel <= 112.5)
                        {
                            HandVScroll((int)(-(mouseHandInfo.rate * 0.7f)));
                        }
                        else if (112.5 < angel && angel <= 157.5)
                        {
                            HandVScroll((int)(-(mouseHandInfo.rate * 0.7f)));
                            HandHScroll((int)(-(mouseHandInfo.rate * 0.7f)));
                        }
                        else if ((int)angel == 180)
                        {
                            HandHScroll((int)(-mouseHandInfo.rate));
                        }
                        else if (-180 < angel && angel < -157 || 157.5 < angel && angel < 180)
                        {
                            HandHScroll((int)(-mouseHandInfo.rate));
                        }
                        else if (-157.5 <= angel && angel < -112.5)
                        {
                            HandHScroll((int)(-(mouseHandInfo.rate * 0.7f)));
                            HandVScroll((int)(mouseHandInfo.rate * 0.7f));
                        }
                        else if (-112.5 <= angel && angel < -67.5)
                        {
                            HandVScroll((int)(mouseHandInfo.rate));
                        }
                        else if (-67.5 <= angel && angel < -22.5)
                        {
                            HandVScroll((int)(mouseHandInfo.rate * 0.7f));
                            HandHScroll((int)(mouseHandInfo.rate * 0.7f));
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), "Excel进销存 V3.5旗舰版", MessageBoxButtons.OK, MessageBoxIcon.Question);
                    }
                }
            }
            mouseHandInfo.isRun = false;
        }
    }

    /// <summary>
    /// 可显示行数的表格
    /// </summary>
    class MyGrid : MyScrollGrid
    {
        /// <summary>
        /// 当增加行时，触发该事件
        /// </summary>
        public event EventHandler RowAdd;

        /// <summary>
        /// 是否允许复制
        /// </summary>
        [DefaultValue(false), Description("是否允许复制")]
        public bool CanCopy { get; set; }

        /// <summary>
        /// 是否禁用自动增加行
        /// </summary>
        [DefaultValue(false), Description("是否禁用自动增加行")]
        public bool DisalbeAutoAddRow { get; set; }

        /// <summary>
        /// DisplayRowArrow is set twice below; the later true is the value that stays.
        /// </summary>
        public MyGrid()
        {
            DisplayFocusRect = false;
            DisplayRowNumber = true;
            DisplayRowArrow = false;
            BoldFixedCell = false;
            ShowResizeTip = true;
            ExtendLastCol = true;
            DisplayRowArrow = true;
            this.AllowUserResizing = FlexCell.ResizeEnum.Rows;
            // Typing may append a row. The context-menu lambda needs ContextMenuStrip and an item
            // with that key to exist, and it enables copying only when CanCopy is true.
            this.KeyPress += new FlexCell.Grid.KeyPressEventHandler(MyGridDB_KeyPress);
            //不允许复制时菜单也不能复制
            ContextMenuStrip.Opening += (s, e) => ContextMenuStrip.Items["复制ToolStripMenuItem"].Enabled = CanCopy;
        }

        /// <summary>
        /// Only acts when the grid is unlocked and the active cell is on the last row above the
        /// frozen bottom rows.
        /// </summary>
        void MyGridDB_KeyPress(object Sender, KeyPressEventArgs e)
        {
            if (Locked)
            {
                return;
            }
            // Example: Rows 11 and FrozenBottomRows 1 with the active row at 9 gives 9+1+1 = 11,
            // so a row is added and Rows becomes 12.
            if (ActiveCell.Row + 1 + FrozenBottomRows == Rows && !DisalbeAutoAddRow)
            {
                // Redraw is paused so the row insertion, the event and the scroll appear as one
                // repaint.
                AutoRedraw = false;
                Rows = Rows + 1; //新增一行
                // RowAdd is raised with null event arguments, after the row exists, so handlers
                // can fill it.
                if (RowAdd != null)
                {
                    RowAdd(this, null);
                }
                TopRow += 1;   //向下滚动一行
                AutoRedraw = true;
                Refresh();
                ActiveCell.SetFocus();
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MyGridDJ
            // 
            this.EnableVisualStyles = false;
            this.Name = "MyGridDJ";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Sums from row 1 to the last row, leaving out row 0.
        /// </summary>
        public decimal Sum(int col)
        {
            return Sum(col, 1, Rows - 1);
        }

        /// <summary>
        /// Cells that are blank or fail decimal.TryParse are skipped. TryParse uses the current
        /// culture and accepts thousands separators, so "3", "", "abc" and "2.5" total 5.5.
        /// </summary>
        public decimal Sum(int col, int firstRow, int lastRow)
        {
            decimal total = 0;
            decimal value = 0;
            string str = null;
            for (int i = firstRow; i <= lastRow; i++)
            {
                str = Cell(i, col).Text;
                if (!string.IsNullOrEmpty(str) && decimal.TryParse(str, out value))
                {
                    total += value;
                }
            }
            return total;
        }

        /// <summary>
        /// Returns the distinct non-empty texts of a column in sorted order, not a number. Each new
        /// value is inserted at the complement of its BinarySearch result; for example, "b", "a",
        /// "b" gives ["a","b"].
        /// </summary>
        public List<string> Count(int col)
        {
            List<string> list = new List<string>();
            int index = 0;
            string str = null;            
            for (int i = 1; i < Rows; i++)
            {
                str = Cell(i, col).Text;
                if (!string.IsNullOrEmpty(str))
                {
                    index = list.BinarySearch(str);
                    if (index < 0)
                    {
                        list.Insert(-(index + 1), str);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 功能键
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // When locked, every key except Ctrl+C goes straight to the default handling.
            if (Locked && keyData != (Keys.C | Keys.Control))
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            // Returning true marks Ctrl+C as handled, so nothing is copied unless CanCopy is true.
            if (keyData == (Keys.C | Keys.Control))
            {
                //不允许复制情况下禁止复制
                return !this.CanCopy ? true : base.ProcessCmdKey(ref msg, keyData);
            }
            // With more than one cell selected, Ctrl+X and Delete are swallowed; single-cell edits
            // keep them.
            if ((this.Selection.FirstRow != this.Selection.LastRow) ||
                (this.Selection.FirstCol != this.Selection.LastCol))
            {
                if (keyData == (Keys.X | Keys.Control) || keyData == Keys.Delete)
                {
                    //禁用所选范围的剪切、删除键
                    return true;
                }
                return base.ProcessCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Finds the first row from row 1 whose name cell exactly equals name and adds deltaValue
        /// to its value cell. It returns that row, or 0 when there is no match, since row 0 is
        /// never searched.
        /// </summary>
        public int UpdateQuantity(int nameCol, string name, int valueCol, decimal deltaValue)
        {
            decimal quantity;
            string str;
            for (int i = 1; i < Rows; i++)
            {
                str = Cell(i, nameCol).Text;
                if (str == name)
                {
                    // A value cell that fails to parse is treated as 0 before the delta is added.
                    decimal.TryParse(Cell(i, valueCol).Text, out quantity);
                    Cell(i, valueCol).Text = Ins.GetSeperateString(quantity + deltaValue);
                    return i;
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Same exact-match search as UpdateQuantity without changing any cell; it returns 0 when
        /// the name is absent.
        /// </summary>
        public int Position(int nameCol, string name)
        {
            string str;
            for (int i = 1; i < Rows; i++)
            {
                str = Cell(i, nameCol).Text;
                if (str == name)
                {                  
                    return i;
                }
            }
            return 0;
        }

        /// <summary>
        /// A right press inside the current selection range passes through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x0204://开启菜单
                    if ((MouseRow >= Selection.FirstRow) && (Selection.LastRow >= MouseRow)
                        && (MouseCol >= Selection.FirstCol) && (MouseCol <= Selection.LastCol))
                    {
                        base.WndProc(ref m);
                    }
                    else
                    {
                        // Outside the selection, the right press is rewritten as a left press so
                        // the grid moves the selection to that cell. It then runs MyScrollGrid's
                        // left-press logic too, so a right click there without Ctrl clears the
                        // highlighted rows.
                        m.Msg = 0x0201;
                        base.WndProc(ref m);
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
    }
}
