/*
 * Lets the user pick a domain, then one of that domain's menus, then up to three of its sub-menus,
 * plus an optional free-text category, all read from a local SQLite database. On load the database
 * file is created when it is missing: tables and indexes are built first, then filled from script
 * files, and otherwise a connection is simply opened. Choosing a domain fills the menu combo box,
 * and choosing a menu fills the checked list; each list starts with a placeholder whose value 0
 * means "nothing chosen". All loaders share the one connection, reopening it on demand, and
 * the getters wrap returned values in prefix and suffix text when the prefix box is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public class SelectionForm : Form
{
    /// <summary>
    /// Read through IsConfirmed; the close handler sets it true after OK, cancel sets it false.
    /// </summary>
    private bool confirmed = false;
    /// <summary>
    /// The single connection used by every loader. OpenConnection opens it lazily and
    /// CloseConnection disposes it and sets it back to null.
    /// </summary>
    private SQLiteConnection connection;
    /// <summary>
    /// Set to 2 through Interlocked.Exchange whenever a connection cannot be made or used.
    /// </summary>
    private long connectionFailure;
    /// <summary>
    /// Receives the chosen domain text when OK is pressed.
    /// </summary>
    private CrawlerForm crawlerForm;
    private IContainer components;
    private Button btCancel;
    private GroupBox gSelection;
    private CheckBox chbRecursive;
    private Label lMenuHelp;
    private Label lSubMenu;
    private CheckBox chbAddDomain;
    private CheckedListBox lbxSubMenus;
    private Label lCategory;
    private TextBox tbCategory;
    private Label lMenu;
    private Label lDomains;
    private CheckBox chbQuoteValues;
    private ComboBox cbMenu;
    private ComboBox cbDomain;
    private Button btOk;

    #region " C'tor "

    public SelectionForm(CrawlerForm parent)
    {
        InitializeComponent();
        try
        {
            // The parent is stored after the controls exist; any failure is reported in a message
            // box instead of aborting construction.
            crawlerForm = parent;


        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.SetupError, ex.Message);
        }

    }
    #endregion

    #region " Events "

    void LayOutControls()
    {
        try
        {
            // Centres the group box horizontally inside the client area.
            gSelection.Left = (this.ClientSize.Width - gSelection.Width) / 2;

            // nextTop is a running top offset: each control is placed at it, and the offset
            // then grows by that control's height plus 5 after a label or 10 after an input.
            // Example: lDomains sits at 20 and is 13 high, so cbDomain goes to 38; cbDomain is 21
            // high, so lMenu goes to 69.
            int nextTop = 20;
            int marginLeft = 3;
            lDomains.Left = gSelection.Left + marginLeft;
            lDomains.Top = nextTop;
            nextTop = nextTop + lDomains.Height + 5;

            cbDomain.Left = gSelection.Left + marginLeft;
            cbDomain.Top = nextTop;
            nextTop = nextTop + cbDomain.Height + 10;

            lMenu.Left = gSelection.Left + marginLeft;
            lMenu.Top = nextTop;
            nextTop = nextTop + lMenu.Height + 5;

            cbMenu.Left = gSelection.Left + marginLeft;
            cbMenu.Top = nextTop;
            nextTop = nextTop + cbMenu.Height + 10;

            // The offset is not advanced here, so chbRecursive and lMenuHelp share the same top.
            chbRecursive.Left = gSelection.Left + marginLeft;
            chbRecursive.Top = nextTop;

            lMenuHelp.Left = gSelection.Left + marginLeft;
            lMenuHelp.Top = nextTop;
            nextTop = nextTop + lMenuHelp.Height + 5;

            lSubMenu.Left = gSelection.Left + marginLeft;
            lSubMenu.Top = nextTop;
            nextTop = nextTop + lSubMenu.Height + 5;

            lbxSubMenus.Left = gSelection.Left + marginLeft;
            lbxSubMenus.Top = nextTop;
            nextTop = nextTop + lbxSubMenus.Height + 10;

            lCategory.Left = gSelection.Left + marginLeft;
            lCategory.Top = nextTop;
            nextTop = nextTop + lCategory.Height + 5;

            tbCategory.Left = gSelection.Left + marginLeft;
            tbCategory.Top = nextTop;
            nextTop = nextTop + tbCategory.Height + 10;

            chbQuoteValues.Left = gSelection.Left + marginLeft;
            chbQuoteValues.Top = nextTop;
            nextTop = nextTop + chbQuoteValues.Height + 10;

            chbAddDomain.Left = gSelection.Left + marginLeft;
            chbAddDomain.Top = nextTop;
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(UiStrings.LayoutError, ex.Message);
        }
    }

    private void SelectionForm_Load(object sender, EventArgs e)
    {
        try
        {
            // Returns early when the domain list already holds more than two entries, so showing
            // the form again does not append the placeholder and the rows a second time.
            if (cbDomain.Items.Count > 2)
            {
                return;
            }

            // The order matters: the file is created first, the tables and indexes next, and the
            // script inserts last, because each step needs the one before it. Any exception in
            // this handler is swallowed without a message.
            if (!File.Exists(CrawlerForm.GetSharedPath(UiStrings.SelectionDbFile)))
            {
                SQLiteConnection.CreateFile(CrawlerForm.GetSharedPath(UiStrings.SelectionDbFile));
                // CREATE THE TABLES
                CreateTables();
                // FILL THE TABLES FROM THE SCRIPT FILES
                FillTablesFromScripts();
            }
            else
            {
                // CONNECT TO DATABASE
                OpenConnection();
            }

            // LOAD THE COMBOBOX
            LoadDomains();
        }
        catch
        {
        }
    }
    #endregion

    #region " Dispose "

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion " Dispose "

    #region " Connect to the Database service "

    private bool OpenConnection()
    {
        string connectionString = "";
        try
        {
            // An already open connection is reused, so callers can invoke this before every query
            // at no cost.
            if (connection != null)
            {
                if (connection.State == System.Data.ConnectionState.Open)
                {
                    return true;
                }
            }
            // The connection string is the prefix, the shared database path and the options joined
            // together; the new connection replaces the one held before.
            connectionString = UiStrings.SqliteDataSourcePrefix + CrawlerForm.GetSharedPath(UiStrings.SelectionDbFile) + UiStrings.SqliteVersionSuffix;

            connection = new SQLiteConnection(connectionString);
            connection.Open();
            if (connection != null && connection.State == System.Data.ConnectionState.Open)
            {
                return true;
            }
            return false;
        }
        catch (Exception ex)
        {
            // On failure the stack trace and an error text are shown in two boxes, and false is
            // returned.
            System.Windows.Forms.MessageBox.Show(ex.StackTrace);
            System.Windows.Forms.MessageBox.Show(CrawlerForm.GetSharedPath(UiStrings.DbOpenError));
            return false;
        }
    }

    private bool CreateTables()
    {
        try
        {

            if (OpenConnection() == false)
            {
                // A failed bind is recorded here; the check below then covers both a failed bind
                // and a connection that is not open, and stops before any command runs.
                Interlocked.Exchange(ref connectionFailure, 2);
            }
            if (connection == null || !connection.State.HasFlag(System.Data.ConnectionState.Open))
            {
                Interlocked.Exchange(ref connectionFailure, 2);
                MessageBox.Show(UiStrings.TablesNotCreatedError);
                return false;
            }

            // Each table statement runs before its index statement, since an index needs its
            // table. The index statement runs only when the table statement returns a count above
            // -1.
            SQLiteCommand command = new SQLiteCommand(UiStrings.CreateMenusTableSql, connection);

            if (command.ExecuteNonQuery() > -1)
            {
                command = new SQLiteCommand(UiStrings.CreateMenusIndexSql, connection);
                command.ExecuteNonQuery();
            }
            command?.Dispose();

            command = new SQLiteCommand(UiStrings.CreateCategoriesTableSql, connection);

            if (command.ExecuteNonQuery() > -1)
            {
                command = new SQLiteCommand(UiStrings.CreateCategoriesIndexSql, connection);
                command.ExecuteNonQuery();
            }
            command?.Dispose();


            command = new SQLiteCommand(UiStrings.CreateDomainsTableSql, connection);

            if (command.ExecuteNonQuery() > -1)
            {
                command = new SQLiteCommand(UiStrings.CreateDomainsIndexSql, connection);
                command.ExecuteNonQuery();
            }
            command?.Dispose();

            return true;

        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.CreateTablesError, ex.Message);
            return false;
        }

    }


    #endregion " Connect to the Database service "

    /// <summary>
    /// Every match of the pattern is replaced with an empty string; a null text makes Regex.Replace
    /// throw ArgumentNullException.
    /// </summary>
    public static string StripHtmlTags(string text)
    {
        return Regex.Replace(text, UiStrings.HtmlTagPattern, "");
    }

    /// <summary>
    /// char.IsNumber accepts any Unicode numeric character, not just 0 to 9. An empty string
    /// returns true because the loop never runs, and a null text throws.
    /// </summary>
    public bool IsNumeric(string text)
    {
        // Example: for "12a" the loop passes indexes 0 and 1 and returns false at index 2.
        for (int i = 0; i < text.Length; i++)
        {
            if (!char.IsNumber(text[i]))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    ///  WRITES THE LIST AND THE CLOSING TEXT TO THE FILE
    /// </summary>
    private void WriteExtractionList(StringBuilder list, string fileName)
    {
        try
        {
            // FileMode.Create truncates an existing file, so the list plus the closing text
            // replace its old contents.
            StreamWriter writer = new StreamWriter(File.Open(CrawlerForm.GetSharedPath(fileName), FileMode.Create));
            writer.Write(list);
            writer.Write(UiStrings.EndOfListText);
            writer.Dispose();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.SaveListError, ex.Message);
        }
    }

    /// <summary>
    ///  FILL THE TABLES OF THE DB FROM THE SCRIPT FILES
    ///  AND DELETE EACH SCRIPT FILE AFTER IT WAS EXECUTED
    /// </summary>
    private bool FillTablesFromScripts()
    {
        try
        {
            // Ensures an open connection before the transaction starts; if binding fails, no
            // script runs.
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                if (OpenConnection() == false)
                {
                    Interlocked.Exchange(ref connectionFailure, 2);
                    MessageBox.Show(UiStrings.DbNotFilledError);
                    return false;
                }
            }

            // All three scripts run inside one transaction on one reused command, in the order
            // menu, category, domain. Each script has its own try block, so a failing or missing
            // script shows a message while the others still run and the transaction is still
            // committed.
            using (SQLiteTransaction sqliteTransaction = connection.BeginTransaction())
            using (SQLiteCommand command = connection.CreateCommand())
            {
                // INSERT MENU

                if (File.Exists(CrawlerForm.GetSharedPath(UiStrings.MenusScriptFile)) == false)
                {
                    // A missing script only shows an error and that table stays empty; the rest
                    // continue.
                    MessageBox.Show(UiStrings.MenusScriptMissing, UiStrings.MissingFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    try
                    {
                        command.CommandText = File.ReadAllText(CrawlerForm.GetSharedPath(UiStrings.MenusScriptFile));
                        command.ExecuteNonQuery();
                        // The script file is deleted only after its script executed without
                        // throwing.
                        File.Delete(CrawlerForm.GetSharedPath(UiStrings.MenusScriptFile));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(UiStrings.MenusScriptError + ex.Message);
                    }
                }

                // INSERT CATEGORY
                if (File.Exists(CrawlerForm.GetSharedPath(UiStrings.CategoriesScriptFile)) == false)
                {
                    MessageBox.Show(UiStrings.CategoriesScriptMissing, UiStrings.MissingFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    try
                    {
                        command.CommandText = File.ReadAllText(CrawlerForm.GetSharedPath(UiStrings.CategoriesScriptFile));
                        command.ExecuteNonQuery();
                        File.Delete(CrawlerForm.GetSharedPath(UiStrings.CategoriesScriptFile));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(UiStrings.CategoriesScriptError + ex.Message);
                    }
                }

                // INSERT DOMAIN
                if (File.Exists(CrawlerForm.GetSharedPath(UiStrings.DomainsScriptFile)) == false)
                {
                    MessageBox.Show(UiStrings.DomainsScriptMissing, UiStrings.MissingFileCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    try
                    {
                        command.CommandText = File.ReadAllText(CrawlerForm.GetSharedPath(UiStrings.DomainsScriptFile));
                        command.ExecuteNonQuery();
                        File.Delete(CrawlerForm.GetSharedPath(UiStrings.DomainsScriptFile));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(UiStrings.DomainsScriptError + ex.Message);
                    }
                }

                command?.Dispose();

                // The commit happens here, after all three scripts have been attempted.
                sqliteTransaction?.Commit();
                sqliteTransaction?.Dispose();
                return true;
            }

        }
        catch (Exception ex)
        {

            MessageBox.Show(UiStrings.FillDbError, ex.Message);
        }
        return true;
    }

    public bool CloseConnection()
    {
        try

        {
            // Close is skipped when the connection is already closed, but Dispose still runs.
            if (connection != null && connection.State != System.Data.ConnectionState.Closed)
            {
                connection?.Close();
            }
            connection?.Dispose();
            // A collection is forced and pending finalizers are awaited before connection is cleared; the
            // next loader call then goes through OpenConnection and opens a fresh
            // connection. Returns true on every path.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            connection = null;

        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(UiStrings.CloseDbError, ex.Message);
        }
        return true;
    }

    private void btOk_Click(object sender, EventArgs e)
    {
        try
        {
            // Only the displayed domain text goes to the parent; the other choices are read
            // through the public getters.
            crawlerForm.SetCountry(cbDomain.Text);
            DialogResult = DialogResult.OK;
            Close();
        }
        catch (Exception ex)
        { MessageBox.Show(UiStrings.ApplyChoiceError, ex.Message); }
    }

    private void SelectionForm_FormClosed(object sender, EventArgs e)
    {
        try
        {
            // Sets the confirmation flag from how the dialog closed (OK or not), hides the form
            // and releases the database connection.
            confirmed = DialogResult == DialogResult.OK;
            this.Visible = false;
            CloseConnection();
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.CloseWindowError, ex.Message);
        }
    }

    public void ResetState()
    {
    }

    public bool IsConfirmed()
    {
        return confirmed;
    }

    // LOAD THE DOMAINS
    private void LoadDomains()
    {
        try
        {
            // The placeholder pair with value 0 is added before the connection check, so index 0
            // always means "no domain", even when loading fails.
            cbDomain.Items.Add(new KeyValuePair<string, int>(UiStrings.DomainPlaceholderText, 0));

            // CHECK CONNECTION WITH DB
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                if (OpenConnection() == false)
                {
                    Interlocked.Exchange(ref connectionFailure, 2);
                    MessageBox.Show(UiStrings.DomainConnectionError);
                    return;
                }
            }

            using (SQLiteCommand command = new SQLiteCommand(UiStrings.SelectDomainsSql, connection))
            {
                command.CommandType = System.Data.CommandType.Text;

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        try
                        {
                            // The id is converted through its string form. A row that fails to
                            // convert shows a message and is skipped, and reading continues with
                            // the next row.
                            cbDomain.Items.Add(new KeyValuePair<string, int>(reader[UiStrings.NameColumn].ToString(), Convert.ToInt32(reader[UiStrings.IdColumn].ToString())));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(UiStrings.AddDomainError, ex.Message);
                        }
                    }

                    reader?.Close();
                    reader?.Dispose();
                }

                command?.Dispose();
            }

            cbDomain.DisplayMember = UiStrings.PairKeyMember;
            cbDomain.ValueMember = UiStrings.PairValueMember;
            // Selecting index 0 raises SelectedIndexChanged with the placeholder, which clears the
            // menu combo box.
            cbDomain.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.LoadDomainsError, ex.Message);
        }
    }

    private void LoadMenus(int domainId)
    {
        // The query is the script text with the domain id appended; domainId is an int, so only digits
        // and a sign can be added.
        string query = UiStrings.SelectCategoriesOfDomainSql + domainId.ToString();
        try
        {

            cbMenu.DataSource = null;
            // Menus are keyed by name, so a duplicate name makes Add throw inside the row loop:
            // the first row is kept and a message is shown. The stored value is the sort-order
            // column, and it is this value that cbMenu_SelectedIndexChanged later passes to
            // LoadSubMenus.
            Dictionary<string, int> list = new Dictionary<string, int>
            {
                { UiStrings.MenuPlaceholderText, 0 }
            };

            // CHECK CONNECTION WITH DB
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                if (OpenConnection() == false)
                {
                    Interlocked.Exchange(ref connectionFailure, 2);
                    MessageBox.Show(UiStrings.MenuConnectionError);
                    return;
                }
            }

            using (SQLiteCommand command = new SQLiteCommand(query, connection))
            {
                command.CommandType = System.Data.CommandType.Text;

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        try
                        {

                            list.Add(reader[UiStrings.NameColumn].ToString(), Convert.ToInt32(reader[UiStrings.SortOrderColumn].ToString()));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(UiStrings.AddMenuError, ex.Message);
                        }
                    }

                    reader?.Close();
                    reader?.Dispose();
                }

                command?.Dispose();
            }
            // Binding the dictionary through a BindingSource turns each entry into a KeyValuePair
            // item, which the getters and handlers unbox. Selecting index 0 lands on the
            // placeholder, which clears the sub-menu list.
            cbMenu.DataSource = new BindingSource(list, null);
            cbMenu.DisplayMember = UiStrings.PairKeyMember;
            cbMenu.ValueMember = UiStrings.PairValueMember;
            cbMenu.SelectedIndex = 0;
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.LoadMenusError, ex.Message);
        }
    }

    private void LoadSubMenus(int sortOrder)
    {
        string query = UiStrings.SelectMenusOfCategorySql + sortOrder.ToString();
        try
        {
            // Clearing first drops the old sub-menus together with their check marks, so checks
            // never carry over from another menu.
            lbxSubMenus.Items.Clear();

            // CHECK CONNECTION WITH DB
            if (connection == null || connection.State != System.Data.ConnectionState.Open)
            {
                if (OpenConnection() == false)
                {
                    Interlocked.Exchange(ref connectionFailure, 2);
                    MessageBox.Show(UiStrings.SubMenuConnectionError);
                    return;
                }
            }

            using (SQLiteCommand command = new SQLiteCommand(query, connection))
            {
                command.CommandType = System.Data.CommandType.Text;

                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    int i = 0;
                    while (reader.Read())
                    {
                        try
                        {
                            // Names are inserted in reader order at increasing positions.
                            lbxSubMenus.Items.Insert(i++, reader[UiStrings.NameColumn].ToString());
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(UiStrings.AddSubMenuError, ex.Message);
                        }
                    }
                    reader?.Close();
                    reader?.Dispose();
                }
                command?.Dispose();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.LoadSubMenusError, ex.Message);
        }
    }

    // GET DOMAIN NAME

    #region " GET DOMAIN NAME "

    public string GetDomainText()
    {
        try
        {
            KeyValuePair<string, int> pair = new KeyValuePair<string, int>("", 0);
            if (cbDomain.Items.Count > 0)
            {
                // Unboxing a null SelectedItem throws; that is caught, reported, and turned into
                // "".
                pair = (KeyValuePair<string, int>)cbDomain.SelectedItem;
                // The placeholder (value 0) yields "". Otherwise the name is trimmed and wrapped
                // in the domain prefix and suffix only when the prefix box is checked. Example: "
                // Foo " becomes "Foo", or prefix + "Foo" + suffix.
                return ((pair.Value == 0) ? "" : ((chbQuoteValues.Checked) ? UiStrings.QuotationMark + pair.Key.Trim() + UiStrings.QuotationMark : pair.Key.Trim()));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ReadDomainError, ex.Message);
        }
        return "";
    }

    #endregion " GET DOMAIN NAME "

    #region " GET MENU NAME "

    // GET MENU NAME
    public string GetMenuText()
    {
        try
        {
            KeyValuePair<string, int> pair = new KeyValuePair<string, int>("", 0);
            if (cbMenu.Items.Count > 0)
            {
                pair = (KeyValuePair<string, int>)cbMenu.SelectedItem;
                // Same rule as the domain getter, but with the menu prefix and suffix and the
                // menu's stored value.
                return ((pair.Value == 0) ? "" : ((chbQuoteValues.Checked) ? UiStrings.QuotationMark + pair.Key.Trim() + UiStrings.QuotationMark : pair.Key.Trim()));
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ReadMenuError, ex.Message);
        }
        return "";
    }

    #endregion

    #region "FILL SUBMENU "

    // FILL THE CHECKED MENUS WHICH SHALL BE EXECUTED
    public List<string> GetCheckedSubMenus()
    {
        try
        {
            // When nothing is checked the result is null rather than an empty list, so callers
            // must test for null.
            if (lbxSubMenus.CheckedItems.Count > 0)
            {
                List<string> menus = new List<string>();

                foreach (Object item in lbxSubMenus.CheckedItems)
                {
                    // Empty entries are skipped; the others are trimmed and wrapped in the
                    // sub-menu prefix and suffix when the prefix box is checked.
                    if (string.IsNullOrEmpty(item.ToString()) == false)
                        menus.Add((chbQuoteValues.Checked) ? UiStrings.QuotationMark + item.ToString().Trim() + UiStrings.QuotationMark : item.ToString().Trim());
                }

                return menus;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ReadSubMenusError, ex.Message);
        }
        return null;
    }

    #endregion

    #region "GET CATEGORY NAME "

    // GET THE CATEGORY
    public string GetCategoryText()
    {
        try
        {
            // Blank or whitespace-only input gives ""; otherwise the trimmed text is returned,
            // wrapped in the category prefix and suffix when the prefix box is checked.
            return ((tbCategory.Text.Trim() != "") ? ((chbQuoteValues.Checked) ? UiStrings.QuotationMark + tbCategory.Text.Trim() + UiStrings.QuotationMark : tbCategory.Text.Trim()) : "");
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ReadCategoryError, ex.Message);
            return "";
        }
    }

    #endregion

    #region "GET AUTOMATICALLY CLICK OPTION "

    // RETURNS THE AUTO-CLICK OPTION
    public bool IsAddDomainChecked()
    {
        return chbAddDomain.Checked;
    }
    #endregion

    #region"GET PREFIX OPTION "

    // DETERMINES WHETHER TO ADD THE PREFIX AND SUFFIX TO THE VALUES
    public bool IsQuotingEnabled()
    {
        // Same checkbox that every getter consults before adding prefix and suffix.
        return chbQuoteValues.Checked;
    }
    #endregion

    #region "RECONFIGURE FORM IF RESIZED "

    private void SelectionForm_SizeChanged(object sender, EventArgs e)
    {
        // Uses the outer form width, not the client width. Example: a 678-pixel-wide form gives a
        // 658-pixel group box.
        gSelection.Width = (this.Width - 20);
    }

    #endregion

    #region "LIMITED TO 3 CATEGORY to BE SELECTED  "

    private void lbxSubMenus_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        try
        {
            // ItemCheck fires before the new state is applied, so this count still excludes the
            // item being checked.
            int checkedCount = lbxSubMenus.CheckedItems.Count;

            // Example: with three items already checked, a fourth check is reverted by setting
            // NewValue to Unchecked. Unchecking is never blocked.
            if ((e.NewValue == CheckState.Checked) && (checkedCount >= 3))
            {

                MessageBox.Show(this, UiStrings.SubMenuLimitMessage + Environment.NewLine + Environment.NewLine + UiStrings.UntickFirstMessage, UiStrings.LimitReachedCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.NewValue = CheckState.Unchecked;
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.CheckLimitError, ex.Message);
        }
    }

    #endregion

    private void cbMenu_SelectedIndexChanged(object sender, EventArgs e)
    {
        try
        {
            // VERIFY THE SELECTED ITEM
            if (cbMenu.SelectedItem == null)
                return;

            KeyValuePair<string, int> pair = (KeyValuePair<string, int>)cbMenu.SelectedItem;

            // NO MENU SELECTED
            if (pair.Value == 0)
            {
                // The placeholder empties the sub-menu list; any other value loads that menu's
                // sub-menus.
                if (lbxSubMenus.Items.Count > 0)
                    lbxSubMenus.Items.Clear();
                return;
            }
            // LOAD SUB-MENUS
            LoadSubMenus(pair.Value);
        }
        catch (Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(UiStrings.ShowSubMenusError, ex.Message);
        }
    }

    private void cbDomain_SelectedIndexChanged(object sender, EventArgs e)
    {

        try
        {
            // VERIFY THE SELECTED ITEM
            if (cbDomain.SelectedItem == null)
                return;

            KeyValuePair<string, int> pair = (KeyValuePair<string, int>)cbDomain.SelectedItem;

            // NO DOMAIN SELECTED
            if (pair.Value == 0)
            {
                // The placeholder unbinds the menu combo box; any other value reloads menus for
                // that domain id.
                if (cbMenu.Items.Count > 0)
                    cbMenu.DataSource = null;
                return;
            }
            // LOAD MENUS
            LoadMenus(pair.Value);
        }
        catch (Exception ex)
        {
            MessageBox.Show(UiStrings.ShowMenusError, ex.Message);
        }
    }

    private void btCancel_Click(object sender, EventArgs e)
    {
        // Marks the dialog as not confirmed before closing it.
        confirmed = false;
        Close();
    }

    #region " Windows Form Designer generated code "

    /// <summary>
    /// Builds every control at a fixed position and size inside the group box. It wires the form's
    /// Load, FormClosed and SizeChanged events, both combo boxes' SelectedIndexChanged handlers,
    /// the sub-menu list's ItemCheck handler and the Click handlers of the two buttons.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectionForm));
        this.gSelection = new GroupBox();
        this.chbRecursive = new CheckBox();
        this.lMenuHelp = new Label();
        this.lSubMenu = new Label();
        this.chbAddDomain = new CheckBox();
        this.lbxSubMenus = new CheckedListBox();
        this.lCategory = new Label();
        this.tbCategory = new TextBox();
        this.lMenu = new Label();
        this.lDomains = new Label();
        this.chbQuoteValues = new CheckBox();
        this.cbMenu = new ComboBox();
        this.cbDomain = new ComboBox();
        this.btCancel = new Button();
        this.btOk = new Button();
        this.gSelection.SuspendLayout();
        this.SuspendLayout();
        // 
        // gSelection
        // 
        this.gSelection.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
        this.gSelection.BackColor = Color.FromArgb(251, 252, 252);
        this.gSelection.Controls.Add(this.chbRecursive);
        this.gSelection.Controls.Add(this.lMenuHelp);
        this.gSelection.Controls.Add(this.lSubMenu);
        this.gSelection.Controls.Add(this.chbAddDomain);
        this.gSelection.Controls.Add(this.lbxSubMenus);
        this.gSelection.Controls.Add(this.lCategory);
        this.gSelection.Controls.Add(this.tbCategory);
        this.gSelection.Controls.Add(this.lMenu);
        this.gSelection.Controls.Add(this.lDomains);
        this.gSelection.Controls.Add(this.chbQuoteValues);
        this.gSelection.Controls.Add(this.cbMenu);
        this.gSelection.Controls.Add(this.cbDomain);
        this.gSelection.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.gSelection.ForeColor = Color.Green;
        this.gSelection.Location = new Point(2, 2);
        this.gSelection.Name = UiStrings.SelectionGroupName;
        this.gSelection.Size = new Size(657, 393);
        this.gSelection.TabIndex = 4;
        this.gSelection.TabStop = false;
        this.gSelection.Text = UiStrings.SelectionGroupText;
        // 
        // chbRecursive
        // 
        this.chbRecursive.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
        this.chbRecursive.AutoSize = true;
        this.chbRecursive.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.chbRecursive.ForeColor = Color.Gray;
        this.chbRecursive.Location = new Point(12, 140);
        this.chbRecursive.Name = UiStrings.SubLevelsCheckName;
        this.chbRecursive.Size = new Size(191, 17);
        this.chbRecursive.TabIndex = 28;
        this.chbRecursive.Text = UiStrings.SubLevelsCheckText;
        this.chbRecursive.UseVisualStyleBackColor = true;
        this.chbRecursive.Visible = false;
        // 
        // lMenuHelp
        // 
        this.lMenuHelp.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lMenuHelp.ForeColor = Color.Red;
        this.lMenuHelp.Location = new Point(9, 119);
        this.lMenuHelp.Name = UiStrings.MenuHelpLabelName;
        this.lMenuHelp.Size = new Size(638, 38);
        this.lMenuHelp.TabIndex = 27;
        this.lMenuHelp.Text = resources.GetString(UiStrings.MenuHelpTextKey);
        this.lMenuHelp.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // lSubMenu
        // 
        this.lSubMenu.AutoSize = true;
        this.lSubMenu.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lSubMenu.ForeColor = Color.Blue;
        this.lSubMenu.Location = new Point(12, 164);
        this.lSubMenu.Name = UiStrings.SubMenuLabelName;
        this.lSubMenu.Size = new Size(118, 13);
        this.lSubMenu.TabIndex = 26;
        this.lSubMenu.Text = UiStrings.SubMenuLabelText;
        // 
        // chbAddDomain
        // 
        this.chbAddDomain.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
        this.chbAddDomain.AutoSize = true;
        this.chbAddDomain.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.chbAddDomain.ForeColor = Color.Blue;
        this.chbAddDomain.Location = new Point(11, 364);
        this.chbAddDomain.Name = UiStrings.AddDomainCheckName;
        this.chbAddDomain.Size = new Size(392, 17);
        this.chbAddDomain.TabIndex = 25;
        this.chbAddDomain.Text = UiStrings.AddDomainCheckText;
        this.chbAddDomain.UseVisualStyleBackColor = true;
        // 
        // lbxSubMenus
        // 
        this.lbxSubMenus.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
        this.lbxSubMenus.BorderStyle = BorderStyle.FixedSingle;
        this.lbxSubMenus.CheckOnClick = true;
        this.lbxSubMenus.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lbxSubMenus.FormattingEnabled = true;
        this.lbxSubMenus.Location = new Point(11, 184);
        this.lbxSubMenus.Name = UiStrings.SubMenuListName;
        this.lbxSubMenus.Size = new Size(636, 92);
        this.lbxSubMenus.TabIndex = 23;
        this.lbxSubMenus.ItemCheck += new ItemCheckEventHandler(this.lbxSubMenus_ItemCheck);
        // 
        // lCategory
        // 
        this.lCategory.AutoSize = true;
        this.lCategory.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lCategory.ForeColor = Color.Blue;
        this.lCategory.Location = new Point(9, 284);
        this.lCategory.Name = UiStrings.CategoryLabelName;
        this.lCategory.Size = new Size(176, 13);
        this.lCategory.TabIndex = 22;
        this.lCategory.Text = UiStrings.CategoryLabelText;
        // 
        // tbCategory
        // 
        this.tbCategory.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
        this.tbCategory.BorderStyle = BorderStyle.FixedSingle;
        this.tbCategory.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.tbCategory.Location = new Point(11, 304);
        this.tbCategory.Name = UiStrings.CategoryBoxName;
        this.tbCategory.Size = new Size(636, 20);
        this.tbCategory.TabIndex = 21;
        // 
        // lMenu
        // 
        this.lMenu.AutoSize = true;
        this.lMenu.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lMenu.ForeColor = Color.Blue;
        this.lMenu.Location = new Point(13, 74);
        this.lMenu.Name = UiStrings.MenuLabelName;
        this.lMenu.Size = new Size(106, 13);
        this.lMenu.TabIndex = 20;
        this.lMenu.Text = UiStrings.MenuLabelText;
        // 
        // lDomains
        // 
        this.lDomains.AutoSize = true;
        this.lDomains.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lDomains.ForeColor = Color.Blue;
        this.lDomains.Location = new Point(13, 27);
        this.lDomains.Name = UiStrings.DomainLabelName;
        this.lDomains.Size = new Size(79, 13);
        this.lDomains.TabIndex = 19;
        this.lDomains.Text = UiStrings.DomainLabelText;
        // 
        // chbQuoteValues
        // 
        this.chbQuoteValues.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
        this.chbQuoteValues.AutoSize = true;
        this.chbQuoteValues.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.chbQuoteValues.ForeColor = Color.Blue;
        this.chbQuoteValues.Location = new Point(11, 337);
        this.chbQuoteValues.Name = UiStrings.QuoteCheckName;
        this.chbQuoteValues.Size = new Size(404, 17);
        this.chbQuoteValues.TabIndex = 18;
        this.chbQuoteValues.Text = UiStrings.QuoteCheckText;
        this.chbQuoteValues.UseVisualStyleBackColor = true;
        // 
        // cbMenu
        // 
        this.cbMenu.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbMenu.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.cbMenu.FormattingEnabled = true;
        this.cbMenu.Location = new Point(11, 94);
        this.cbMenu.Name = UiStrings.MenuComboName;
        this.cbMenu.Size = new Size(640, 21);
        this.cbMenu.TabIndex = 17;
        this.cbMenu.SelectedIndexChanged += new EventHandler(this.cbMenu_SelectedIndexChanged);
        // 
        // cbDomain
        // 
        this.cbDomain.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbDomain.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.cbDomain.FormattingEnabled = true;
        this.cbDomain.Location = new Point(11, 46);
        this.cbDomain.Name = UiStrings.DomainComboName;
        this.cbDomain.Size = new Size(640, 21);
        this.cbDomain.TabIndex = 16;
        this.cbDomain.SelectedIndexChanged += new EventHandler(this.cbDomain_SelectedIndexChanged);
        // 
        // btCancel
        // 
        this.btCancel.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
        this.btCancel.BackgroundImage = ((Image)(resources.GetObject(UiStrings.CancelImageKey)));
        this.btCancel.FlatStyle = FlatStyle.Popup;
        this.btCancel.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btCancel.ForeColor = Color.Black;
        this.btCancel.Location = new Point(507, 408);
        this.btCancel.Name = UiStrings.CancelName;
        this.btCancel.Size = new Size(148, 39);
        this.btCancel.TabIndex = 5;
        this.btCancel.Text = UiStrings.CancelText;
        this.btCancel.UseVisualStyleBackColor = true;
        this.btCancel.Click += new EventHandler(this.btCancel_Click);
        // 
        // btOk
        // 
        this.btOk.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
        this.btOk.BackgroundImage = ((Image)(resources.GetObject(UiStrings.OkImageKey)));
        this.btOk.FlatStyle = FlatStyle.Popup;
        this.btOk.Font = new Font(UiStrings.DialogFontName, 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        this.btOk.ForeColor = Color.Black;
        this.btOk.Location = new Point(9, 408);
        this.btOk.Name = UiStrings.OkName;
        this.btOk.Size = new Size(148, 39);
        this.btOk.TabIndex = 3;
        this.btOk.Text = UiStrings.OkText;
        this.btOk.UseVisualStyleBackColor = true;
        this.btOk.Click += new EventHandler(this.btOk_Click);
        // 
        // SelectionForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = Color.FromArgb(251, 252, 252);
        this.ClientSize = new Size(662, 455);
        this.Controls.Add(this.btCancel);
        this.Controls.Add(this.gSelection);
        this.Controls.Add(this.btOk);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = UiStrings.SelectionFormName;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = UiStrings.SelectionFormTitle;
        this.Load += new EventHandler(this.SelectionForm_Load);
        this.FormClosed += new FormClosedEventHandler(this.SelectionForm_FormClosed);
        this.SizeChanged += new EventHandler(this.SelectionForm_SizeChanged);
        this.gSelection.ResumeLayout(false);
        this.gSelection.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
