/*
 * Builds a fixed-size about dialog as a two-column table, with a bold label and a read-only text
 * box for each version field and an OK button under the last shown row. A hidden field takes no
 * row, so the shown rows stay packed from the top. Every control gets a name built from the field
 * key, and the localizer is called only after the whole control tree is in place.
 */
using System.Drawing;
using System.Windows.Forms;

using GarteLor.CommonHelpersSTD;

namespace GarteLor.CommonHelpersNET
{
    /// <summary>
    /// Shows the version information of a program: name, version, build time, hash, company,
    /// contact and homepage. Each hide flag leaves one of the optional lines out; an empty colour
    /// keeps the default background.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout(LocalizationForms localizer, VersionInfo versionInfo, bool hideBuildTime, bool hideHash, bool hideContactInfo, bool hideHomepage, Color backColor)
        {
            TableLayoutPanel table = new TableLayoutPanel { Name = "tableLayoutPanelAbout", Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };

            addLine(table, "Name", versionInfo.Name, false);
            addLine(table, "Version", versionInfo.Version, false);
            addLine(table, "BuildTime", versionInfo.BuildTime, hideBuildTime);
            addLine(table, "Hash", versionInfo.Hash, hideHash);
            addLine(table, "Company", versionInfo.Company, false);
            addLine(table, "ContactInfo", versionInfo.ContactInfo, hideContactInfo);
            addLine(table, "Homepage", versionInfo.Homepage, hideHomepage);

            Button buttonOK = new Button { Name = "buttonAboutOK", Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right };
            // addLine has already raised RowCount once for each shown field, so this is the row
            // after the last one; with nothing hidden that is row 7.
            table.Controls.Add(buttonOK, 1, table.RowCount);

            Name = "FormAbout";
            Text = versionInfo.Name;
            AcceptButton = buttonOK;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            if (!backColor.IsEmpty)
                BackColor = backColor;
            Controls.Add(table);

            localizer.languageMapToControls(this);
        }

        private static void addLine(TableLayoutPanel table, string name, string value, bool hidden)
        {
            if (hidden)
                return;

            // Post-increment: the new controls take the old count as their row, and the count
            // grows by one.
            int row = table.RowCount++;
            table.Controls.Add(new Label { Name = "labelAbout" + name, Text = name, AutoSize = true, Font = new Font(Control.DefaultFont, FontStyle.Bold) }, 0, row);
            // Label and text box names come from the key; for example, Hash gives labelAboutHash
            // and textBoxAboutHash.
            table.Controls.Add(new TextBox { Name = "textBoxAbout" + name, Text = value, ReadOnly = true, Width = 420, BorderStyle = BorderStyle.None }, 1, row);
        }
    }
}
