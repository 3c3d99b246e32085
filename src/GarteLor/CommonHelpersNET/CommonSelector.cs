using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GarteLor.CommonHelpersNET
{
    /// <summary>
    /// A small dialog that lets the user pick one item from a combo box. Subclasses fill
    /// comboBox1 in load(), which runs when the dialog is loaded.
    /// </summary>
    public abstract class CommonSelector<T> : Form
    {
        protected ComboBox comboBox1;
        private Button buttonOK;
        private Button buttonCancel;

        protected CommonSelector(string caption)
        {
            comboBox1 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 12, Width = 260 };
            buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 116, Top = 44 };
            buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 197, Top = 44 };

            Text = caption;
            ClientSize = new System.Drawing.Size(284, 79);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { comboBox1, buttonOK, buttonCancel });

            Load += (sender, e) =>
            {
                load();
                if (comboBox1.Items.Count > 0)
                    comboBox1.SelectedIndex = 0;
            };
        }

        /// <summary>The item chosen in the combo box; default(T) when nothing is chosen.</summary>
        public T Selected => comboBox1.SelectedItem is T item ? item : default(T);

        /// <summary>The items the user can choose from.</summary>
        public virtual List<T> getList()
        {
            return comboBox1.Items.Cast<T>().ToList();
        }

        protected abstract void load();
    }
}
