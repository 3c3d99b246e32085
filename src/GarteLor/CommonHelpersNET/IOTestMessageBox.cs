/*
 * Shows a test instruction with optional picture and a button set chosen per BoxType in the
 * constructor from one MessagBoxParams value. Button handlers store the answer in DialogResult and
 * hide the form, so the caller can still read DialogResult, and textInput for TEXT_INPUT. For the
 * input-check types, runInputCheck polls the delegate d with funcParam on the UI thread until it
 * returns true or the timeout passes. The shared flag abortWait, set by the cancel button, is what
 * lets a user end that loop early.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace GarteLor.CommonHelpersNET
{
    /// <summary>
    /// Show a message to the tester and some additional information
    /// </summary>
    public class IOTestMessageBox : Form
    {
        /// <summary>
        /// Once true, runInputCheck stops at its next pass; it is never reset, so a second
        /// runInputCheck on the same instance ends on its first pass.
        /// </summary>
        private bool abortWait = false;

        private System.ComponentModel.IContainer components = null;

        private Button buttonCancel;
        private Label labelMessage;
        private PictureBox pictureBoxInstruction;
        public char state;
        private Button buttonOK;
        private TextBox textBox1;
        private Button buttonNo;

        /// <summary>
        /// Available actions/types of this box
        /// </summary>
        public enum BoxType
        {
            /// <summary>
            /// Type to only show a message 
            /// </summary>
            MESSAGE,
            /// <summary>
            /// A type to show a message until a function indicates it's completion
            /// </summary>
            INPUT_CHECK,
            /// <summary>
            /// start immediately, used fo a call by method runOperation in BELROREN
            /// </summary>
            INPUT_CHECK_START_IMMEDIATELY,
            /// <summary>
            /// A type to show a message while the user can type something to the textbox
            /// </summary>
            TEXT_INPUT,
            /// <summary>
            /// A type to show a message with a yes and a no button
            /// </summary>
            YESNO,
            /// <summary>
            /// A type to show a message with a yes, a no and a cancel button
            /// </summary>
            YESNOCANCEL,
            /// <summary>
            /// Shows no buttons to only kill it using the hide method
            /// </summary>
            WAIT
        }

        /// <summary>
        /// A struct to contain all possible messagebox params
        /// </summary>
        public struct MessagBoxParams
        {
            /// <summary>
            /// A caption shown by the box in any case
            /// </summary>
            public string caption;
            /// <summary>
            /// A bitmap shown below the caption
            /// </summary>
            public Bitmap bitmap;
            /// <summary>
            /// A delegate called to check if the message should be closed and what happends next
            /// </summary>
            public Func<Object, bool> d;
            /// <summary>
            /// A timeout for the d delegate
            /// </summary>
            public long timeout;
            /// <summary>
            /// A parameter which is handed to the delegate
            /// </summary>
            public Object funcParam;
            /// <summary>
            /// The type of the message box
            /// </summary>
            public BoxType type;
            public string helpVideoURL;
        }

        /// <summary>
        /// Some internal variables
        /// </summary>
        MessagBoxParams p;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parm">All possible parameters of the message box</param>
        public IOTestMessageBox(MessagBoxParams parm)
        {
            // Must run first: the per-type code below sets properties on controls this call
            // creates.
            InitializeComponent();

            p = parm;
            labelMessage.Text = p.caption;
            BackColor = System.Drawing.Color.Lavender;
            TopMost = true;

            // The designer leaves every control visible, so each type branch hides what it does
            // not use; WAIT hides all buttons and, with ControlBox off, the box can only be closed
            // by code.
            if (p.type == BoxType.YESNO)
            {
                buttonOK.Text = "Ja";
                buttonNo.Text = "Nein";

                buttonOK.Visible = true;
                buttonCancel.Visible = false;
                buttonNo.Visible = true;
                textBox1.Visible = false;
            }
            if (p.type == BoxType.YESNOCANCEL)
            {
                buttonCancel.Text = "Abbrechen";

                buttonCancel.Visible = true;
                buttonOK.Text = "Ja";

                buttonOK.Visible = true;
                buttonNo.Text = "Nein";

                buttonNo.Visible = true;
                textBox1.Visible = false;

            }
            if (p.type == BoxType.INPUT_CHECK)
            {
                buttonCancel.Text = "Abbrechen"; 

                buttonOK.Visible = false;
                buttonCancel.Visible = true;
                buttonNo.Visible = false;
                textBox1.Visible = false;
            }
            // Nothing in this class starts the check for plain INPUT_CHECK, so the caller must
            // call runInputCheck itself.
            if (p.type == BoxType.INPUT_CHECK_START_IMMEDIATELY)
            {
                buttonCancel.Text = "Abbrechen";

                buttonOK.Visible = false;
                buttonCancel.Visible = true;
                buttonNo.Visible = false;
                textBox1.Visible = false;
                // The check starts once the box is shown, so its countdown and cancel button work.
                Shown += (sender, e) => runInputCheck();
            }

            if (p.type == BoxType.MESSAGE)
            {
                buttonOK.Text = "OK";
                buttonOK.Visible = true;
                buttonCancel.Visible = false;
                buttonNo.Visible = false;
                textBox1.Visible = false;
            }
            if (p.type == BoxType.WAIT)
            {
                buttonOK.Visible = false;
                buttonCancel.Visible = false;
                buttonNo.Visible = false;
                textBox1.Visible = false;
            }

            if (p.type == BoxType.TEXT_INPUT)
            {
                buttonOK.Visible = true;
                buttonCancel.Visible = false;
                buttonNo.Visible = false;
                textBox1.Visible = true;
            }


            // A null bitmap hides the picture box instead of leaving an empty area.
            if (p.bitmap != null)
            {
                pictureBoxInstruction.Image = p.bitmap;
                pictureBoxInstruction.Visible = true;
            }
            else
            {
                pictureBoxInstruction.Visible = false;
            }
        }

        /// <summary>
        /// The countdown uses integer division: timeout 5000 and 1200 ms elapsed give (3800 / 1000)
        /// + 1 = 4, shown as "Abbrechen  [4s]". timeout is compared with ElapsedMilliseconds, so it
        /// is in milliseconds.
        /// </summary>
        public void runInputCheck()
        {

            Stopwatch sw = new Stopwatch();
            string buttonCancelBackup = buttonCancel.Text;
            sw.Start();
            bool result;
            // run the operation in p, which opens, runs and closes the communication
            do
            {
                // Pumps pending window messages so a cancel click runs its handler during the loop
                // and can set abortWait; without it the window stays unresponsive until the loop
                // ends.
                Application.DoEvents();
                if (abortWait) 
                {
                    break;
                }
                // Runs on the UI thread, so a slow delegate blocks the window; after a false
                // result it is retried about every 10 ms.
                result = p.d(p.funcParam);
                if (result == false)
                {
                    Thread.Sleep(10);
                }

                // Only a false result is checked against the timeout, so a true result ends the
                // loop however late it comes; a timeout of 0 allows exactly one attempt.
                if (result == false && sw.ElapsedMilliseconds >= p.timeout)
                {
                    abortWait = true;
                    break;
                }

                // show a rest second
                buttonCancel.Text = buttonCancelBackup + "  [" + ((p.timeout - sw.ElapsedMilliseconds) / (1000) + 1).ToString() + "s]";
            } while (result == false);

            // The designer gives buttonCancel a DialogResult of Cancel, so a press sets the form's
            // DialogResult to Cancel even for INPUT_CHECK_START_IMMEDIATELY, which has no explicit
            // branch in buttonCancel_Click.
            if (abortWait)
            {
                // A press of cancel stays Cancel; only a timeout gives Abort.
                DialogResult = DialogResult == DialogResult.Cancel ? DialogResult.Cancel : DialogResult.Abort;
            }
            else
            {
                // Reached only when d returned true before any abort.
                DialogResult = DialogResult.OK;
            }
            // DialogResult is set before closing so the caller sees the outcome once the box is
            // gone.
            Close();
        }


        /// <summary>
        /// Has the same effect on runInputCheck as a cancel press, ending the polling at its next
        /// pass.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            abortWait = true;
        }

        private void Anweisung_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// abortWait is set for every type first so a running check stops; for INPUT_CHECK the box
        /// is not hidden here because runInputCheck closes it.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            abortWait = true;
            if (p.type == BoxType.INPUT_CHECK)
            {
                DialogResult = DialogResult.Cancel;
            }
           
            if (p.type == BoxType.YESNO)
            {
                DialogResult = DialogResult.Cancel;
                Hide();
            }

            if (p.type == BoxType.YESNOCANCEL)
            {
                DialogResult = DialogResult.Cancel;
                Hide();
            }

        }

        /// <summary>
        /// buttonOK carries a designer DialogResult of Yes; each branch here sets the result for
        /// its type, turning it into OK for TEXT_INPUT and MESSAGE.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (p.type == BoxType.TEXT_INPUT)
            {
                // Copied before DialogResult is set so the text is ready when the caller reads the
                // result.
                textInput = textBox1.Text;
                DialogResult = DialogResult.OK;
                Hide();
            }

            if (p.type == BoxType.YESNO)
            {
                DialogResult = DialogResult.Yes;
                Hide();
            }

            if (p.type == BoxType.MESSAGE)
            {
                DialogResult = DialogResult.OK;
                Hide();
            }

            if (p.type == BoxType.YESNOCANCEL)
            {
                DialogResult = DialogResult.Yes;
                Hide();
            }
        }


        private void labelMessage_Click(object sender, EventArgs e)
        {

        }

        private void IOTestMessageBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void IOTestMessageBox_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Only YESNOCANCEL has a branch; for YESNO the No result comes from the designer
        /// DialogResult of No on buttonNo.
        /// </summary>
        private void buttonNo_Click(object sender, EventArgs e)
        {
            if (p.type == BoxType.YESNOCANCEL)
            {
                DialogResult = DialogResult.No;
                Hide();
            }
        }

        /// <summary>
        /// Some designer stuff
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so only base.Dispose does work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout; the Cancel, Yes and No DialogResult values set on the buttons
        /// are copied to the form when they are clicked.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureBoxInstruction = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.buttonNo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstruction)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(598, 255);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(279, 76);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Abbrechen";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.SystemColors.MenuText;
            this.labelMessage.Location = new System.Drawing.Point(13, 9);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(928, 186);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "label1";
            this.labelMessage.UseCompatibleTextRendering = true;
            this.labelMessage.Click += new System.EventHandler(this.labelMessage_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonOK.Location = new System.Drawing.Point(20, 255);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(279, 76);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBoxInstruction
            // 
            this.pictureBoxInstruction.Location = new System.Drawing.Point(20, 339);
            this.pictureBoxInstruction.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxInstruction.Name = "pictureBoxInstruction";
            this.pictureBoxInstruction.Size = new System.Drawing.Size(928, 514);
            this.pictureBoxInstruction.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxInstruction.TabIndex = 2;
            this.pictureBoxInstruction.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(20, 201);
            this.textBox1.Margin = new System.Windows.Forms.Padding(6);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(268, 44);
            this.textBox1.TabIndex = 4;
            // 
            // buttonNo
            // 
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Location = new System.Drawing.Point(309, 253);
            this.buttonNo.Margin = new System.Windows.Forms.Padding(6);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(279, 76);
            this.buttonNo.TabIndex = 5;
            this.buttonNo.Text = "Nein";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // IOTestMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(1005, 868);
            this.ControlBox = false;
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.pictureBoxInstruction);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.labelMessage);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IOTestMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.Anweisung_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IOTestMessageBox_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInstruction)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// input from the text box put in, if a text_input type is used
        /// </summary>
        public string textInput = "";
    }
}
