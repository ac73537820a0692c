/*
 * Shows a borderless, dark-themed message dialog and returns the button the user picked. Each
 * public Show overload fills the title and message labels and may build a button set and an icon;
 * all of them then call doShowDialog. doShowDialog expands an optional "|~|" separator into a line
 * of dashes, asks MessageSize for a form size, places the form, beeps and blocks in ShowDialog.
 * ButtonClick records the result in btnResult from the clicked button's text and closes the form.
 * MessageSize measures against the control sizes captured in the constructor, so those must be
 * read before anything is resized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WorldClock
{
    public class FCMessageBox : Form
    {
        private const int CS_DROPSHADOW = 0x00020000; // CS_DROPSHADOW = 131072
        private const uint WM_NCLBUTTONDOWN = 0x00A1; // 161
        private const uint HTCAPTION = 0x02;          // 2
        /// <summary>
        /// Messages must be longer than this many characters before MessageSize will widen the form
        /// beyond its initial width.
        /// </summary>
        private const int MINMSGLENGTH = 150;

        [DllImport("User32.dll")]
        public static extern bool ReleaseCapture();

        [DllImport("User32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool MessageBeep(uint type);

        /// <summary>
        /// When true, doShowDialog plays a system beep just before showing the dialog.
        /// </summary>
        public bool SoundBeep = true;
        /// <summary>
        /// A non-empty value turns on the message tooltip. A double-click on the message opens this
        /// value, but only if it is an absolute http or https address.
        /// </summary>
        public string Uri;

        /// <summary>
        /// Read by doShowDialog. Manual means the bottom-right corner of the primary screen's
        /// working area, and CenterScreen means its center.
        /// </summary>
        public FormStartPosition startPosition = FormStartPosition.CenterScreen;

        /// <summary>
        /// Set only by ButtonClick. It is read after ShowDialog returns, so a box closed by its
        /// timer or by a button with no mapping returns whatever value it already held.
        /// </summary>
        private DialogResult btnResult;
        private List<Button> btnCollection = new List<Button>();
        /// <summary>
        /// Upper bound on the form width used by MessageSize. The constructor replaces this
        /// default.
        /// </summary>
        private int maxFormWidth = 450;
        /// <summary>
        /// Baseline sizes from the designer layout. MessageSize adds the growth of the message to
        /// these values rather than to the current size.
        /// </summary>
        private int initialFormWidth;
        private int initialFormHeight;
        private int initialMessageWidth;
        private int initialMessageHeight;
        /// <summary>
        /// Screen coordinate of the last point handled by the drag-to-scroll handlers on the
        /// message label.
        /// </summary>
        private Point mouseDownPoint;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Panel panFooter;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Panel panHeader;
        private System.Windows.Forms.Panel panMain;
        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.Panel panIcon;
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Panel panMessage;

        /// <summary>
        /// Starts at 1, so default(Buttons) matches no case in InitButtons and adds no buttons.
        /// </summary>
        public enum Buttons
        {
            AbortRetryIgnore = 1,
            OK = 2,
            OKCancel = 3,
            RetryCancel = 4,
            YesNo = 5,
            YesNoCancel = 6,
            Close = 7
        }

        public enum Icons
        {
            Application = 1,
            Exclamation,
            Error,
            Warning,
            Info,
            Question,
            Shield,
            Search
        }

        public FCMessageBox(int width)
        {
            InitializeComponent();
            // Captured right after InitializeComponent, before any message text or resize, so
            // MessageSize always starts from the designer layout.
            maxFormWidth = WH.DPI(width);

            initialFormWidth = Size.Width;
            initialFormHeight = Size.Height;
            initialMessageWidth = labMessage.Width;
            initialMessageHeight = labMessage.Height;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adding the drop-shadow class style gives the captionless window a shadow.
                cp.ClassStyle = cp.ClassStyle | CS_DROPSHADOW;
                return cp;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draw a border around the window.
            Graphics g = e.Graphics;
            // The rectangle is one pixel smaller than the form, so the right and bottom edges of
            // the border fall inside the visible area.
            Rectangle r = new Rectangle(new Point(0, 0), new Size(this.Width - 1, this.Height - 1));
            Pen p = new Pen(Color.FromArgb(0, 151, 251));
            g.DrawRectangle(p, r);
            p.Dispose();
        }

        /// <summary>
        /// The form has no caption bar. Releasing mouse capture and then sending a non-client
        /// left-button-down on the caption area makes Windows start a normal window move. This is
        /// how the user drags the box by its panels, title and icon.
        /// </summary>
        private void control_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, (int)WM_NCLBUTTONDOWN, (int)HTCAPTION, 0);
            }
        }

        /// <summary>
        /// The helper builds the Button objects and sets the Enter and Esc buttons. This loop
        /// styles them and adds them to flpButtons, whose flow is right-to-left, so the first
        /// button in btnCollection ends up rightmost. With the designer's 35-pixel panel and
        /// default 3-pixel margins, each button is 29 pixels tall.
        /// </summary>
        private void InitButtons(Buttons buttons)
        {
            switch (buttons)
            {
                case Buttons.AbortRetryIgnore:
                    InitAbortRetryIgnoreButtons();
                    break;

                case Buttons.OK:
                    InitOKButton();
                    break;

                case Buttons.Close:
                    InitCloseButton();
                    break;

                case Buttons.OKCancel:
                    InitOKCancelButtons();
                    break;

                case Buttons.RetryCancel:
                    InitRetryCancelButtons();
                    break;

                case Buttons.YesNo:
                    InitYesNoButtons();
                    break;

                case Buttons.YesNoCancel:
                    InitYesNoCancelButtons();
                    break;
            }

            foreach (Button btn in btnCollection)
            {
                btn.ForeColor = Color.FromArgb(170, 170, 170);
                btn.Font = new Font("Segoe UI", 8);
                btn.FlatStyle = FlatStyle.Flat;
                btn.TextAlign = ContentAlignment.MiddleCenter;
                int btnHeight = flpButtons.Height - flpButtons.Margin.Top - flpButtons.Margin.Bottom;
                btn.Height = btnHeight;
                btn.Top = (btnHeight - btn.Height) / 2;
                btn.FlatAppearance.BorderColor = Color.FromArgb(99, 99, 98);
                flpButtons.Controls.Add(btn);
            }
        }

        /// <summary>
        /// Icons without a case here, such as Search, leave pbIcon's image unchanged.
        /// </summary>
        private void InitIcon(Icons icon)
        {
            switch (icon)
            {
                case Icons.Application:
                    pbIcon.Image = SystemIcons.Application.ToBitmap();
                    break;

                case Icons.Exclamation:
                    pbIcon.Image = SystemIcons.Exclamation.ToBitmap();
                    break;

                case Icons.Error:
                    pbIcon.Image = SystemIcons.Error.ToBitmap();
                    break;

                case Icons.Info:
                    pbIcon.Image = SystemIcons.Information.ToBitmap();
                    break;

                case Icons.Question:
                    pbIcon.Image = SystemIcons.Question.ToBitmap();
                    break;

                case Icons.Shield:
                    pbIcon.Image = SystemIcons.Shield.ToBitmap();
                    break;

                case Icons.Warning:
                    pbIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
            }
        }

        /// <summary>
        /// Neither an Enter nor an Esc button is set for this set, so the user must click one.
        /// </summary>
        private void InitAbortRetryIgnoreButtons()
        {
            Button abortButton = new Button();
            abortButton.Text = "Abort";
            abortButton.Click += new EventHandler(ButtonClick);

            Button retryButton = new Button();
            retryButton.Text = "Retry";
            retryButton.Click += new EventHandler(ButtonClick);

            Button ignoreButton = new Button();
            ignoreButton.Text = "Ignore";
            ignoreButton.Click += new EventHandler(ButtonClick);

            btnCollection.Add(abortButton);
            btnCollection.Add(retryButton);
            btnCollection.Add(ignoreButton);
        }

        private void InitOKButton()
        {
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Click += new EventHandler(ButtonClick);
            this.AcceptButton = okButton;
            btnCollection.Add(okButton);
        }

        /// <summary>
        /// Enter and Esc both press this button. ButtonClick has no case for the "Close" text, so
        /// btnResult is not changed.
        /// </summary>
        private void InitCloseButton()
        {
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Click += new EventHandler(ButtonClick);
            this.AcceptButton = closeButton;
            this.CancelButton = closeButton;
            closeButton.TextAlign = ContentAlignment.MiddleCenter;
            closeButton.AutoSize = true;
            btnCollection.Add(closeButton);
        }

        private void InitOKCancelButtons()
        {
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Click += new EventHandler(ButtonClick);
            this.AcceptButton = okButton;

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Click += new EventHandler(ButtonClick);
            this.CancelButton = cancelButton;

            btnCollection.Add(okButton);
            btnCollection.Add(cancelButton);
        }

        private void InitRetryCancelButtons()
        {
            Button retryButton = new Button();
            retryButton.Text = "Retry";
            retryButton.Click += new EventHandler(ButtonClick);
            this.AcceptButton = retryButton;

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Click += new EventHandler(ButtonClick);
            this.CancelButton = cancelButton;

            btnCollection.Add(retryButton);
            btnCollection.Add(cancelButton);
        }

        private void InitYesNoButtons()
        {
            Button yesButton = new Button();
            yesButton.Text = "Yes";
            yesButton.Click += new EventHandler(ButtonClick);
            this.AcceptButton = yesButton;

            Button noButton = new Button();
            noButton.Text = "No";
            noButton.Click += new EventHandler(ButtonClick);
            this.CancelButton = noButton;

            btnCollection.Add(yesButton);
            btnCollection.Add(noButton);
        }

        /// <summary>
        /// Only Esc is mapped here. Enter has no default button.
        /// </summary>
        private void InitYesNoCancelButtons()
        {
            Button yesButton = new Button();
            yesButton.Text = "Yes";
            yesButton.Click += new EventHandler(ButtonClick);

            Button noButton = new Button();
            noButton.Text = "No";
            noButton.Click += new EventHandler(ButtonClick);

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.Click += new EventHandler(ButtonClick);
            this.CancelButton = cancelButton;

            btnCollection.Add(yesButton);
            btnCollection.Add(noButton);
            btnCollection.Add(cancelButton);
        }

        /// <summary>
        /// The result is chosen by the button's visible text, so any change to a button's Text in
        /// an Init method must be matched by a case here. Unmatched text leaves btnResult as it
        /// was, but the form still closes.
        /// </summary>
        private void ButtonClick(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            switch (btn.Text)
            {
                case "Abort":
                    btnResult = DialogResult.Abort;
                    break;

                case "Retry":
                    btnResult = DialogResult.Retry;
                    break;
                
                case "Ignore":
                    btnResult = DialogResult.Ignore;
                    break;
                
                case "OK":
                    btnResult = DialogResult.OK;
                    break;
                
                case "Cancel":
                    btnResult = DialogResult.Cancel;
                    break;
                
                case "Yes":
                    btnResult = DialogResult.Yes;
                    break;
                
                case "No":
                    btnResult = DialogResult.No;
                    break;
            }
            Close();
        }

        /// <summary>
        /// The width is taken from the message argument, but the height is measured from
        /// labMessage.Text, which can differ after doShowDialog swaps in dashes. The result only
        /// grows the width when the message exceeds MINMSGLENGTH characters and its single-line
        /// width is wider than the label. For example, with a measured width of 900, an initial
        /// label width of 362 and a form width of 450, the form becomes 988 wide. It is then cut to
        /// maxFormWidth.
        /// </summary>
        private Size MessageSize(string message)
        {
            Graphics g = this.CreateGraphics();
            int formWidth = initialFormWidth;
            int formHeight = initialFormHeight;

            SizeF sizeF = g.MeasureString(message, labMessage.Font);
            g.Dispose();
            if (message.Length > MINMSGLENGTH && sizeF.Width > initialMessageWidth)
            {
                formWidth += ((int)sizeF.Width - initialMessageWidth);
            }

            if (formWidth > maxFormWidth)
            {
                formWidth = maxFormWidth;
            }
            
            // The new width is applied, and pending messages are processed, before
            // labMessage.Width is copied below. The label's wrapped height depends on the width it
            // actually got.
            Size = new Size(formWidth, formHeight);
            Application.DoEvents();

            int yBorder;
            int xBorder;
            Size size;
            TextBox textBox = new TextBox();
            textBox.Multiline = true;
            textBox.Font = labMessage.Font;
            textBox.Width = labMessage.Width;
            textBox.Text = labMessage.Text;
            TextFormatFlags flags = TextFormatFlags.WordBreak;

            xBorder = 4;
            // The difference between the TextBox's outer height and its client height is its
            // border thickness.
            yBorder = textBox.Height - textBox.ClientSize.Height;
            size = new Size(textBox.ClientSize.Width, Int32.MaxValue);
            size = TextRenderer.MeasureText(textBox.Text, textBox.Font, size, flags);
            // The TextBox's non-client border height (4 px) plus 4 px is added to the measured
            // text height, which covers labMessage's vertical padding of 8 px.
            int messageHeight = size.Height + yBorder + xBorder;

            labMessage.Height = messageHeight;
            // The form grows or shrinks by the change in label height. For example, a label
            // measured at 128 against an initial 87 turns a form height of 200 into 241. The
            // result is then limited to the primary screen's height.
            formHeight += (messageHeight - initialMessageHeight);
            
            if (formHeight > Screen.PrimaryScreen.Bounds.Height)
            {
                formHeight = Screen.PrimaryScreen.Bounds.Height;
            }
            
            return new Size(formWidth, formHeight);
        }

        private void doShowDialog(string message)
        {
            if (!String.IsNullOrEmpty(Uri))
            {
                toolTip1.Active = true;
            }
            
            // Only a message with exactly one separator gets special handling. With zero or
            // several separators, the label keeps the raw text.
            string[] msgArray = message.Split(new string[] { "|~|" }, StringSplitOptions.None);
            if (msgArray.Length == 2)
            {
                message = msgArray[0] + Environment.NewLine + "|~|" + Environment.NewLine + msgArray[1];
                labMessage.Text = message;
            }

            Size = MessageSize(message);

            if (msgArray.Length == 2)
            {
                string str = "-";
                int msgLabelWidth = labMessage.Size.Width;
                int charwidth = TextRenderer.MeasureText(str, labMessage.Font).Width;
                int strWidth = charwidth;

                // Dashes are added until the string measures at least one dash short of the label
                // width. For example, with a 362-pixel label and a dash measuring 10, the loop
                // stops at the first string measuring at least 352. A label no wider than two
                // dashes keeps a single dash.
                while (strWidth < (msgLabelWidth - charwidth))
                {
                    str += "-";
                    strWidth = TextRenderer.MeasureText(str, labMessage.Font).Width;
                }

                labMessage.Text = labMessage.Text.Replace("|~|", str);
                // The form is sized again because the label now holds the dash line instead of the
                // separator, and that can change the wrapped height.
                Size = MessageSize(message);
            }

            StartPosition = startPosition;
            if (startPosition == FormStartPosition.Manual)
            {
                StartPosition = FormStartPosition.Manual;

                Location = new Point(Screen.PrimaryScreen.WorkingArea.Left +
                Screen.PrimaryScreen.WorkingArea.Width - Size.Width,
                Screen.PrimaryScreen.WorkingArea.Top +
                Screen.PrimaryScreen.WorkingArea.Height - Size.Height);
            }
            else if (startPosition == FormStartPosition.CenterScreen)
            {
                // The center is computed on the primary screen's working area and then fixed with
                // Manual placement. For example, a 450×241 box on a 1920×1040 working area at 0,0
                // lands at 735,399.
                StartPosition = FormStartPosition.Manual;
                Location = new Point(Screen.PrimaryScreen.WorkingArea.Left +
                (Screen.PrimaryScreen.WorkingArea.Width - Size.Width) / 2,
                Screen.PrimaryScreen.WorkingArea.Top +
                (Screen.PrimaryScreen.WorkingArea.Height - Size.Height) / 2);
            }

            // Type 0 asks for the default system beep.
            if (this.SoundBeep) MessageBeep(0x00000000);

            this.BringToFront();

            this.TopMost = true;

            // The call blocks until ButtonClick or the timer closes the form. The Show overloads
            // read btnResult only after it returns.
            this.ShowDialog();
        }

        public void Show(string message)
        {
            labTitle.Text = string.Empty;
            labMessage.Text = message;

            // The icon panel is hidden, which leaves panMain, docked to fill, the full width of
            // the header.
            panIcon.Hide();

            doShowDialog(message);
        }

        public void Show(string message, string title)
        {
            labTitle.Text = title;
            labMessage.Text = message;

            panIcon.Hide();

            doShowDialog(message);
        }

        public DialogResult Show(string message, string title, Buttons buttons)
        {
            labTitle.Text = title;
            labMessage.Text = message;

            panIcon.Hide();

            InitButtons(buttons);
            doShowDialog(message);

            return btnResult;
        }

        /// <summary>
        /// Other schemes and relative strings are ignored. The string is passed to Process.Start
        /// only after it parses as an absolute http or https URI.
        /// </summary>
        private void labMessage_DoubleClick(object sender, EventArgs e)
        {
            Uri uriResult;
            if (!String.IsNullOrEmpty(Uri) && System.Uri.TryCreate(Uri, UriKind.Absolute, out uriResult) &&
                (uriResult.Scheme == System.Uri.UriSchemeHttp || uriResult.Scheme == System.Uri.UriSchemeHttps))
                {
                    Process.Start(Uri);
                }
        }

        private void labMessage_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseDownPoint = Cursor.Position;
            }
        }

        private void labMessage_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            
            // Drag-to-scroll: the change in cursor position since the last point is subtracted
            // from the current scroll offset.
            Point pDelta = new Point(Cursor.Position.X - mouseDownPoint.X,
                                     Cursor.Position.Y - mouseDownPoint.Y);
            if (mouseDownPoint.X == Cursor.Position.X && mouseDownPoint.Y == Cursor.Position.Y)
            {
                return;
            }

            Point pos = panMessage.AutoScrollPosition;
            // The AutoScrollPosition getter returns negative offsets, but the setter expects
            // positive ones, hence Math.Abs. For example, if the label is scrolled 50 down and the
            // drag moves 10 down, the new offset is 40.
            panMessage.AutoScrollPosition = new Point(Math.Abs(pos.X) - pDelta.X,
                                                      Math.Abs(pos.Y) - pDelta.Y);

            // Resetting the reference point makes each move scroll by its own increment rather
            // than by the total since the mouse went down.
            mouseDownPoint = Cursor.Position;
        }

        /// <summary>
        /// Unlike the earlier overloads, this one leaves the icon panel visible.
        /// </summary>
        public DialogResult Show(string message, string title, Buttons buttons, Icons icon)
        {
            labTitle.Text = title;
            labMessage.Text = message;

            InitButtons(buttons);
            InitIcon(icon);

            doShowDialog(message);

            return btnResult;
        }

        public DialogResult Show(string message, string title, Buttons buttons, Icons icon, int timeout)
        {
            labTitle.Text = title;
            labMessage.Text = message;

            InitButtons(buttons);
            InitIcon(icon);
            
            // A timeout of -1 means no timer. Otherwise the value is a millisecond interval, and
            // values below 1 make Timer.Interval throw. When the timer closes the box, no button
            // is clicked, so btnResult keeps its previous value.
            if (timeout != -1)
            {
                Timer t = new Timer { Interval = timeout };
                t.Tick += new EventHandler((sender, arguments) =>
                    { this.Close(); }
                );
                // The timer goes with the box, whether a button or the timer closed it.
                FormClosed += (sender, arguments) => t.Dispose();
                t.Enabled = true;
                t.Start();
            }

            doShowDialog(message);

            return btnResult;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The panels, title and icon are wired to control_MouseMove for window
        /// dragging. The message label gets the double-click and drag-to-scroll handlers instead.
        /// The tooltip starts inactive until doShowDialog sees a Uri.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FCMessageBox));
            this.panFooter = new System.Windows.Forms.Panel();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.panHeader = new System.Windows.Forms.Panel();
            this.panMain = new System.Windows.Forms.Panel();
            this.labMessage = new System.Windows.Forms.Label();
            this.labTitle = new System.Windows.Forms.Label();
            this.panIcon = new System.Windows.Forms.Panel();
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panMessage = new System.Windows.Forms.Panel();
            this.panFooter.SuspendLayout();
            this.panHeader.SuspendLayout();
            this.panMain.SuspendLayout();
            this.panIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.panMessage.SuspendLayout();
            this.SuspendLayout();

            this.panFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(37)))), ((int)(((byte)(38)))));
            this.panFooter.Controls.Add(this.flpButtons);
            this.panFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panFooter.Location = new System.Drawing.Point(3, 142);
            this.panFooter.Name = "panFooter";
            this.panFooter.Padding = new System.Windows.Forms.Padding(10);
            this.panFooter.Size = new System.Drawing.Size(444, 55);
            this.panFooter.TabIndex = 0;
            this.panFooter.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // flpButtons
            // 
            this.flpButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Location = new System.Drawing.Point(10, 10);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(424, 35);
            this.flpButtons.TabIndex = 0;
            this.flpButtons.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // panHeader
            // 
            this.panHeader.Controls.Add(this.panMain);
            this.panHeader.Controls.Add(this.panIcon);
            this.panHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panHeader.Location = new System.Drawing.Point(3, 3);
            this.panHeader.Name = "panHeader";
            this.panHeader.Size = new System.Drawing.Size(444, 139);
            this.panHeader.TabIndex = 3;
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.panMessage);
            this.panMain.Controls.Add(this.labTitle);
            this.panMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMain.Location = new System.Drawing.Point(70, 0);
            this.panMain.Name = "panMain";
            this.panMain.Padding = new System.Windows.Forms.Padding(6);
            this.panMain.Size = new System.Drawing.Size(374, 139);
            this.panMain.TabIndex = 4;
            this.panMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // labMessage
            // 
            this.labMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(48)))));
            this.labMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labMessage.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMessage.ForeColor = System.Drawing.Color.White;
            this.labMessage.Location = new System.Drawing.Point(0, 0);
            this.labMessage.Name = "labMessage";
            this.labMessage.Padding = new System.Windows.Forms.Padding(4);
            this.labMessage.Size = new System.Drawing.Size(362, 87);
            this.labMessage.TabIndex = 4;
            this.labMessage.Text = "Message";
            this.toolTip1.SetToolTip(this.labMessage, "Double-click here to navigate to alert website");
            this.labMessage.DoubleClick += new System.EventHandler(this.labMessage_DoubleClick);
            this.labMessage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labMessage_MouseDown);
            this.labMessage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labMessage_MouseMove);
            // 
            // labTitle
            // 
            this.labTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.labTitle.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTitle.ForeColor = System.Drawing.Color.White;
            this.labTitle.Location = new System.Drawing.Point(6, 6);
            this.labTitle.Name = "labTitle";
            this.labTitle.Size = new System.Drawing.Size(362, 40);
            this.labTitle.TabIndex = 0;
            this.labTitle.Text = "Title";
            this.labTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // panIcon
            // 
            this.panIcon.Controls.Add(this.pbIcon);
            this.panIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.panIcon.Location = new System.Drawing.Point(0, 0);
            this.panIcon.Name = "panIcon";
            this.panIcon.Padding = new System.Windows.Forms.Padding(10);
            this.panIcon.Size = new System.Drawing.Size(70, 139);
            this.panIcon.TabIndex = 3;
            this.panIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // pbIcon
            // 
            this.pbIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbIcon.Location = new System.Drawing.Point(30, 13);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbIcon.TabIndex = 3;
            this.pbIcon.TabStop = false;
            this.pbIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.control_MouseMove);
            // 
            // toolTip1
            // 
            this.toolTip1.Active = false;
            // 
            // panMessage
            // 
            this.panMessage.Controls.Add(this.labMessage);
            this.panMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMessage.Location = new System.Drawing.Point(6, 46);
            this.panMessage.Name = "panMessage";
            this.panMessage.Size = new System.Drawing.Size(362, 87);
            this.panMessage.TabIndex = 5;
            // 
            // FCMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.ClientSize = new System.Drawing.Size(450, 200);
            this.Controls.Add(this.panHeader);
            this.Controls.Add(this.panFooter);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FCMessageBox";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.panFooter.ResumeLayout(false);
            this.panHeader.ResumeLayout(false);
            this.panMain.ResumeLayout(false);
            this.panIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.panMessage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
