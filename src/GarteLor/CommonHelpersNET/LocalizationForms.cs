namespace GarteLor.CommonHelpersNET
{
    using System.Collections;
    using System.IO;
    using System.Windows.Forms;

    using GarteLor.CommonHelpersSTD;

    /// <summary>
    /// Class for localizing program strings by using a language file. To use this 
    /// class the executing thread needs to have its current culture info set
    /// to language for which the translation is required. Default language is 
    /// english (en).
    /// </summary>
    public class LocalizationForms : Localization
    {
         /// <summary>
        /// Constructor setting project language mapping with a language file
        /// </summary>
        /// <param name="languageFile">path to a language file</param>
        public LocalizationForms(Stream languageFile)
            : base(languageFile)
        {
        }

        /// <summary>
        /// Constructor setting project language mapping to a predefined collection
        /// </summary>
        /// <param name="languageMap">language mapping information</param>
        public LocalizationForms(Hashtable languageMap)
            : base(languageMap)
        {
        }

        /// <summary>
        /// Constructor setting project language mapping with a language file
        /// </summary>
        /// <param name="languageFile">path to a language file</param>
        public LocalizationForms(string languageFile) : base(languageFile)
        {
        }

        /// <summary>
        /// Finds a control in the tree form given root and given control name
        /// </summary>
        /// <param name="parentControl">parent control where search must start (root of the tree)</param>
        /// <param name="controlName">Name of the control searched for</param>
        /// <returns>reference to control object. If not found method returns null</returns>
        private Control findControl (Control parentControl, string controlName)
        {
            Control returnValue = null;
            if (parentControl == null)
            {
                return null;
            }
            // The name match is checked before the "__" test, so the root itself can still match
            // any name.
            if (parentControl.Name == controlName)
            {
                return parentControl;
            }

            // skip comment lines since they don't have a control
            if (controlName.StartsWith("__"))
            {
                return null;
            }

            // handle list views because columns are not in controls!!
            switch (parentControl.GetType().Name)
            {
                case "ListView":
                    ListView lv = (ListView)parentControl;
                    if (lv.Columns.Count > 0)
                    {
                        foreach (ColumnHeader header in lv.Columns)
                        {
                            if (header.Name == controlName)
                            {
                                // Returns the ListView rather than the header. setControlText then
                                // uses the same name as the column key.
                                return lv;
                            }
                        }
                    }
                    break;
                case "MenuStrip":
                    // Menu items are not controls. languageMapToMenuStripItems translates them.
                    break;
                default:
                    //Check control itself:
                    if (parentControl.Controls.Count > 0)
                    {
                        foreach (Control item in parentControl.Controls)
                        {
                            // Depth-first search in which the first match wins.
                            returnValue = findControl(item, controlName);
                            if (returnValue != null)
                            {
                                return returnValue;
                            }
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// sets the texts of all controls below the given root control found in the language map
        /// </summary>
        /// <param name="rootControl">root control to start search</param>
        public void languageMapToControls(Control rootControl)
        {
            foreach (string key in _hashTable.Keys)
            {
                // Always true, since the key was taken from the same table.
                if (!_hashTable.ContainsKey(key))
                {
                    return;
                }
                // Every key triggers a full tree search, so the cost grows with keys times
                // controls.
                setControlText(rootControl, key, (string)_hashTable[key]);
             }
        }

        /// <summary>
        /// traverses a status strip and sets all status strip items 
        /// </summary>
        /// <param name="rootItem"></param>
        public void languageMapToStatusStripItems(StatusStrip rootItem)
        {
            for (int parentItem = 0; parentItem < rootItem.Items.Count; parentItem++)
            {
                ToolStripItem item = rootItem.Items[parentItem];
                // Exact type comparison. Other item types, including subclasses, keep their text.
                if (typeof(ToolStripStatusLabel) == item.GetType())
                {
                    if (_hashTable.ContainsKey(item.Name))
                    {
                        item.Text = (string)_hashTable[item.Name];
                    }
                }
                        
            }
        }

        /// <summary>
        /// traverses a menu in given form and sets the menu items
        /// </summary>
        /// <param name="root"></param>
        public void languageMapToMenuStripItems(MenuStrip root)
        {
            // Every top-level item is cast to ToolStripMenuItem. Submenus are translated before
            // their parent item.
            foreach (ToolStripMenuItem menuItem in root.Items)
            {
                if (menuItem.DropDownItems.Count > 0)
                {
                    _languageMapToToolStripMenuItems(menuItem);
                }

                if (_hashTable.ContainsKey(menuItem.Name))
                {
                    menuItem.Text = (string)_hashTable[menuItem.Name];
                }

            }

        }

        private void _languageMapToToolStripMenuItems(ToolStripMenuItem root)
        {
            for (int parentItem = 0; parentItem < root.DropDownItems.Count; parentItem++)
            {
                // Only menu items are translated; separators, text boxes and combo boxes are skipped.
                if (root.DropDownItems[parentItem] is ToolStripMenuItem)
                {
                    ToolStripMenuItem item = (ToolStripMenuItem)root.DropDownItems[parentItem];
                    if (item.DropDownItems.Count > 0)
                    {
                        _languageMapToToolStripMenuItems(item);
                    }

                    if (_hashTable.ContainsKey(item.Name))
                    {
                        item.Text = (string)_hashTable[item.Name];
                    }

                }
            }
        }
        /// <summary>
        /// Finds a control in the tree frame and sets its text to the given value
        /// </summary>
        /// <param name="rootControl">root control where the search should start</param>
        /// <param name="controlName">string containing the name of the control</param>
        /// <param name="text">new text of the found control</param>
        private void setControlText(Control rootControl, string controlName, string text)
        {
            Control controlToSet = findControl(rootControl, controlName);
            if (controlToSet != null)
            {
                // For a ListView the key names a column, so the column text changes, not the
                // control text, unless the key is the ListView's own name.
                if ("ListView" != controlToSet.GetType().Name || controlToSet.Name == controlName)
                {
                    controlToSet.Text = text;
                }
                else
                {
                    ((ListView)controlToSet).Columns[controlName].Text = text;
                }
            }
        }
    } // Localization
}
