/*
 * Keeps a list of database connection settings in an XML settings file, lets the user edit, test
 * and open one, and holds the opened connection for the rest of the process. The filename
 * constructor loads the settings file and the schema model; the list box items are the link
 * elements themselves, so selecting one fills the editors through ReadLink, and saving copies the
 * editors back through WriteLink. Open and TestOpen build a connection from the editor values,
 * probe the first model table and, if that query fails, create the model's tables and indexes and
 * write a MGR_INFO row. The connection, the model and the opened link sit in static fields, so the
 * static helpers work on whatever was last opened or loaded.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Data.Sql;
using System.IO;
using DevExpress.Utils;

namespace Daltalor.Settlement
{
    public class DbPage : XtraUserControl
    {
        /// <summary>
        /// Settings file wrapper; doc.Save writes back every change made to the links node.
        /// </summary>
        XmlSettings doc;
        /// <summary>
        /// The "dataLinks" node opened in InitList; its link children are the list items, and Add
        /// and Delete change them here before doc.Save.
        /// </summary>
        XmlNode links;
        /// <summary>
        /// Shared by every instance and replaced each time the filename constructor runs, so static
        /// helpers such as GetTableFields and GetCreateTableSql need such a page to have been built
        /// first.
        /// </summary>
        static XmlDocument model;
        /// <summary>
        /// GetCodeName runs its query on this connection, so it must be assigned and open before
        /// that call.
        /// </summary>
        public static DbConnection SystemDB;

        public static XmlDocument DbModel
        {
            get
            {
                return model;
            }
        }
     

        /// <summary>
        /// Starts at "1.0.0", is replaced by the model root's version attribute, and is stamped as
        /// "ver" on every link WriteLink saves.
        /// </summary>
        private string modelVersion = "1.0.0";
        /// <summary>
        /// Returns "" when no row matches, because Convert.ToString gives an empty string for a
        /// null or DBNull scalar.
        /// </summary>
        public static string GetCodeName(string table, string code)
        {
            using (DbCommand cmd = SystemDB.CreateCommand())
            {
                // Only the table suffix is formatted into the text; the id is bound. For example,
                // table "xzqh" on SQL Server gives "select name from bm_xzqh where id=@id".
                cmd.CommandText = string.Format("select name from bm_{0} where id={1}", table, AddParameter(cmd, "id", code));
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        static string AddParameter(DbCommand cmd, string name, string value)
        {
            string placeholder = cmd.Connection is OleDbConnection ? "?"
                : cmd.Connection is OracleConnection ? ":" + name : "@" + name;
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = cmd.Connection is SqlConnection ? placeholder : name;
            // A null value is stored as an empty string, so the parameter always has a value to
            // send.
            p.Value = value ?? "";
            cmd.Parameters.Add(p);
            return placeholder;
        }

        public DbPage()
        {
            InitializeComponent();
            // Editors stay read-only until Add or Update enables the panel.
            tlpLink.Enabled = false;
            // Called directly so the server and database editors match the initial type before any
            // user change.
            cbType_SelectedIndexChanged(null, null);
            // Removes the third type entry, leaving Access and SQL Server as the only choices in
            // the combo.
            cbType.Properties.Items.RemoveAt(2);
        }

        public DbPage(string filename)
            : this()
        {
            // An empty or null filename falls back to settlement.xml in the application folder.
            if (string.IsNullOrEmpty(filename)) filename = Utils.AppPath + "settlement.xml";
            doc = new XmlSettings(filename);
            model = new XmlDocument();
            Daltalor.Data.Templates.LoadTemplate(model, "dbmodel.xml");
            XmlElement e = model.DocumentElement;
            // The model root's version attribute, when present, replaces the default shown in
            // labelVer.
            if (e != null && e.HasAttribute("version")) modelVersion = e.GetAttribute("version");
            labelVer.Text = modelVersion;

            // Handlers are attached before InitList, so its selection of the first item already
            // runs lbLinks_SelectedChanged and fills the editors.
            lbLinks.DoubleClick += new EventHandler(lbLinks_DoubleClick);
            lbLinks.DrawItem += new ListBoxDrawItemEventHandler(lbLinks_DrawItem);
            lbLinks.SelectedIndexChanged += new EventHandler(lbLinks_SelectedChanged);
            InitList();
        }

        void lbLinks_SelectedChanged(object sender, EventArgs e)
        {
            // Index -1 (after Add, or with an empty list) resets the editors to defaults;
            // SelectedChanged is raised in both cases.
            if (lbLinks.SelectedIndex < 0)
                ClearEditors();
            else
                ReadLink(SelectedLink);
            RaiseSelectedChanged();
        }

        void InitList()
        {
            // Each link child is added as the XmlElement itself, so DrawItem, SelectedLink and
            // ReadLink read its attributes directly.
            links = doc.Open("dataLinks", true);
            foreach (XmlElement child in links.SelectNodes("link"))
                lbLinks.Items.Add(child);
            if (lbLinks.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, which loads this link into the
                // editors.
                lbLinks.SelectedIndex = 0;
            }
        }

        void lbLinks_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking empty space leaves SelectedValue without an element, so nothing is
            // opened.
            XmlElement item = lbLinks.SelectedValue as XmlElement;
            if (item != null) Open();
        }

        /// <summary>
        /// The one connection shared by all instances; OpenConnection replaces it and
        /// CloseConnection disposes it and sets it to null.
        /// </summary>
        static DbConnection _connection;
        public static DbConnection Connection
        {
            get { return _connection; }
        }

        /// <summary>
        /// Runs a statement on the shared connection and reports success as a bool; any exception
        /// yields false and its message is discarded.
        /// </summary>
        public static bool SafeExecute(string sql)
        {
            using (DbCommand cmd = _connection.CreateCommand())
            {
                cmd.CommandText = sql;
                try
                {
                    cmd.ExecuteNonQuery();
                    return true;
                }
                catch (Exception)
                {
                }
                return false;
            }
        }

        /// <summary>
        /// The link element of the last successful Open, assigned in RaiseAfterOpen.
        /// </summary>
        public static XmlElement DataLink;

        /// <summary>
        /// 打开数据连接后发生
        /// </summary>
        public event EventHandler AfterOpen;

        protected internal void RaiseAfterOpen()
        {
            // Assigned before the event so AfterOpen handlers can read the opened link through
            // DataLink.
            DataLink = SelectedLink;
            if (AfterOpen != null) AfterOpen(this, new EventArgs());
        }

        /// <summary>
        /// 打开当前选取的数据连接
        /// </summary>
        public void Open()
        {
            // The connection is built from the editor values, which ReadLink filled from the
            // selected link. Declining initialization, or an initialization that reports errors,
            // stops before AfterOpen.
            if (SelectedLink == null) return;
            if (!OpenConnection()) 
                MessageBox.Show("连接到数据库时发生错误:\n"+_connectError, "错误", MessageBoxButtons.OK, MessageBoxIcon.Information );
            else
            {
                if (!CheckDatabase())
                {
                    if (MessageBox.Show("数据库尚未初始化, 现在执行初始化吗?", "初始化", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (!InitializeDatabase())
                            return;
                    }
                    else
                        return;
                }
                // If the editors are still enabled, unsaved edits go through the Save button path
                // (CheckInput, then WriteLink's confirmation). AfterOpen is raised even if that
                // save is declined.
                if (tlpLink.Enabled) biSave.PerformClick();
                RaiseAfterOpen();
            }
        }

        /// <summary>
        /// Follows the same probe as Open, but on success leaves the shared connection open without
        /// raising AfterOpen, and ignores the result of initialization.
        /// </summary>
        void TestOpen()
        {
            if (!OpenConnection())
                MessageBox.Show("连接错误: " + _connectError, "测试", MessageBoxButtons.OK, MessageBoxIcon.Error);
            else
            {
                if (!CheckDatabase())
                {
                    if (MessageBox.Show("测试连接成功。\n\n数据库尚未初始化, 现在执行初始化吗?", "测试", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        InitializeDatabase();
                    }
                    else
                        return;
                }
                else
                    MessageBox.Show("测试连接成功。", "测试", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void CloseConnection()
        {
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }
        /// <summary>
        /// Message of the last exception from OpenConnection, shown by Open and TestOpen.
        /// </summary>
        string _connectError;
        private bool OpenConnection()
        {
            bool result = false;
            // Any earlier shared connection is disposed first, so a failed attempt leaves
            // _connection null rather than the old one.
            CloseConnection();
            // Type index 0, 1 or 2 selects OleDb, SqlClient or Oracle. Any other index leaves
            // _connection null and returns false without updating _connectError.
            if (cbType.SelectedIndex == 0) _connection = new OleDbConnection(GetConnectionString());
            else if (cbType.SelectedIndex == 1) _connection = new SqlConnection(GetConnectionString());
            else if (cbType.SelectedIndex == 2) _connection = new OracleConnection(GetConnectionString());
            if (_connection != null)
            {
                try
                {
                    // For Access, a missing .mdb file is first created from the embedded template,
                    // so opening a new path creates the database file.
                    if (cbType.SelectedIndex == 0) CreateAccessFile(teDatabase.Text);
                    _connection.Open();
                    result = true;
                }
                catch (Exception ex)
                {
                    CloseConnection();
                    _connectError = ex.Message;
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the embedded resource named after this namespace plus ".access.mdb" to path in
        /// 4096-byte chunks. An existing file is left untouched.
        /// </summary>
        public static void CreateAccessFile(string path)
        {
            if (File.Exists(path)) return;

            Type t = typeof(DbPage);
            var temp = t.Assembly.GetManifestResourceStream(t.Namespace + ".access.mdb");
            FileStream fs = new FileStream(path, FileMode.Create);
            int r = 0;
            byte[] cache = new byte[4096];
            while ((r = temp.Read(cache, 0, 4096)) > 0) fs.Write(cache, 0, r);
            fs.Dispose();
            temp.Dispose();
        }

        /// <summary>
        /// Compacts the Access file behind the shared connection with the JRO COM CompactDatabase
        /// call into a temp file, then deletes the original and moves the temp file into its place.
        /// Any exception is swallowed. The connection string is read as an OleDb one to find the
        /// file path.
        /// </summary>
        public static void Compact()
        {
            string tmpPath = Path.GetTempPath() + "~set.tmp\\temp.mdb";
            object jro = null;
            try
            {                
                if (File.Exists(tmpPath)) File.Delete(tmpPath);
                jro = Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));
                object[] pars = new object[] { Connection.ConnectionString,
                            string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Jet OLEDB:Engine Type=5", tmpPath) };
                // Closed before compaction so the database file is not held open while JRO
                // rewrites it.
                Connection.Close();
                jro.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, jro, pars);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(jro);
                jro = null;
                // The Data Source of the connection string is the .mdb path that is replaced by
                // the compacted copy.
                OleDbConnectionStringBuilder b = new OleDbConnectionStringBuilder(Connection.ConnectionString);
                File.Delete(b.DataSource);
                File.Move(tmpPath, b.DataSource);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Reopened whether or not compaction succeeded, so callers keep a usable
                // connection; the leftover temp file is removed.
                if (Connection.State != ConnectionState.Open)
                    Connection.Open();
                if (File.Exists(tmpPath)) File.Delete(tmpPath);
            }
        }


        /// <summary>
        /// The database counts as initialized when the first model table can be queried. It returns
        /// false when the connection is not open, the model has no table, or the query throws. For
        /// a table T this runs "select top 1 * from T", or "select * from T where ROWNUM=1" on
        /// Oracle.
        /// </summary>
        private bool CheckDatabase()
        {
            if (_connection.State != ConnectionState.Open) return false;
            XmlNode table = model.SelectSingleNode("database/tables/table");
            if (table == null) return false;
            bool successed = false;
            using (DbCommand cmd = _connection.CreateCommand())
            {
                string tableName = table.Attributes["name"].Value;
                cmd.CommandText = _connection is OracleConnection ? "select * from " + tableName + " where ROWNUM=1" : "select top 1 * from " + tableName;
                try
                {
                    cmd.ExecuteScalar();
                    successed = true;
                }
                catch (Exception)
                {
                }
            }
            return successed;
        }

        public static string[] GetTableFields(string table)
        {
            List<string> list = new List<string>();
            // Finds the table element with the given name anywhere in the model and returns its
            // field names in document order; an unknown table gives an empty array.
            foreach (XmlElement field in model.SelectNodes(string.Format("//table[@name='{0}']/field", table)))
            {
                list.Add(field.GetAttribute("name"));
            }
            return list.ToArray();
        }

        public static string GetTableDesc(string name)
        {
            XmlNode e = model.SelectSingleNode(string.Format("//table[@name='{0}']", name));
            // Returns "" both when no such table exists and when it has no desc attribute.
            return (e is XmlElement) ? (e as XmlElement).GetAttribute("desc") : "";
        }

        /// <summary>
        /// Creates every model table in the given Access file over its own Jet connection, without
        /// indexes; the first failing statement throws out. Column types are mapped by
        /// GetCompatibleType from the shared _connection, not from this local one.
        /// </summary>
        public static void InitializeAccessDb(string filename)
        {
            if (!File.Exists(filename))
                CreateAccessFile(filename);
            using (OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;User Id=;Password=;Data Source=" + filename + ";"))
            {
                conn.Open();
                using (OleDbCommand cmd = conn.CreateCommand())
                {
                    foreach (XmlElement table in model.SelectNodes("database/tables/table"))
                    {
                        cmd.CommandText = GetCreateTableSql(table);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// For each model table, creates the table and then its indexes. An error is appended to sb
        /// and the loop moves on, so it skips only the rest of that table's indexes. The MGR_INFO
        /// statements after the loop are outside any try, so their exceptions propagate. Returns
        /// true only when no table reported an error.
        /// </summary>
        private bool InitializeDatabase()
        {
            DbCommand cmd = _connection.CreateCommand();
            StringBuilder sb = new StringBuilder();
            foreach (XmlElement table in model.SelectNodes("database/tables/table"))
            {
                try
                {
                    cmd.CommandText = GetCreateTableSql(table);
                    cmd.ExecuteNonQuery();
                    string[] indexs = GetCreateIndexSqls(table);
                    for (int i = 0; i < indexs.Length; i++)
                    {
                        string sql = indexs[i];
                        cmd.CommandText = sql;
                        cmd.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    sb.AppendLine(ex.Message);
                }
            }
            // The JGDM key is a ce1 digit, a ce2 digit and the code digits without the dash,
            // right-padded with '0' to 10 characters. For ce1 checked, ce2 unchecked and code
            // "123456-78", this gives "1012345678". The cleared default "000000" gives "10000000",
            // padded to "1000000000".
            string inserts = "";
            inserts += ce1.Checked ? "1" : "0";
            inserts += ce2.Checked ? "1" : "0";
            inserts += teCode.Text.Replace("-", "");
            inserts = inserts.PadRight(10, '0');
            // Deleting first means repeating initialization for the same code leaves a single
            // MGR_INFO row.
            cmd.CommandText = string.Format("delete from MGR_INFO where JGDM={0}", AddParameter(cmd, "jgdm", inserts));
            cmd.ExecuteNonQuery();
            // AddParameter appends, so the old jgdm parameter must go. Otherwise positional OleDb
            // binding would pair it with the first placeholder of the insert.
            cmd.Parameters.Clear();
            cmd.CommandText = string.Format("INSERT INTO MGR_INFO(JGDM,JGMC) VALUES({0},{1})", AddParameter(cmd, "jgdm", inserts), AddParameter(cmd, "jgmc", teName.Text));
            cmd.ExecuteNonQuery();
            cmd.Dispose();
            if (sb.Length == 0)
                MessageBox.Show("初始化数据库成功。", "初始化", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show("初始化数据库时发生错误:\n" + sb.ToString(), "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return sb.Length == 0;
        }

        /// <summary>
        /// Yields one CREATE INDEX per field whose index attribute is "1". The index is named after
        /// the table's first letter and the field. For example, field JGDM of table MGR_INFO gives
        /// "CREATE INDEX M_JGDM ON MGR_INFO(JGDM)".
        /// </summary>
        public static string[] GetCreateIndexSqls(XmlElement table)
        {
            List<string> indexs = new List<string>();
            foreach (XmlElement item in table.SelectNodes("field"))
            {
                if (item.GetAttribute("index") == "1")
                    indexs.Add(string.Format("CREATE INDEX {2}_{0} ON {1}({0})", item.GetAttribute("name"),
                        table.GetAttribute("name"), table.GetAttribute("name").Substring(0, 1)));
            }
            return indexs.ToArray();
        }
        public static string GetCreateTableSql(XmlElement table)
        {
            // Defaults to including the primary key under the model's own table name.
            return GetCreateTableSql(table, true);
        }

        public static string GetCreateTableSql(XmlElement table, bool constraint)
        {
            return GetCreateTableSql(table, constraint, null);
        }

        /// <summary>
        /// Maps model type names to the provider of the shared connection. OleDb turns text into
        /// memo; Oracle turns text into clob, smallint and int into integer, and datetime into
        /// date. Other names, and every name for SQL Server or no connection, pass through
        /// unchanged.
        /// </summary>
        static string GetCompatibleType(string type)
        {
            if (_connection is OleDbConnection)
            {
                switch (type)
                {
                    case "text": return "memo";
                    default: break;
                }
            }
            else if (_connection is OracleConnection)
            {
                switch (type)
                {
                    case "text": return "clob";
                    case "smallint": return "integer";
                    case "int": return "integer";
                    case "datetime": return "date";
                    default: break;
                }
            }
            return type;
        }

        /// <summary>
        /// Each column is written followed by a comma, an optional PRIMARY KEY clause comes from
        /// the key attribute, and the trailing comma is then removed. For example, table T with
        /// fields a int and b text and key="a" on SQL Server gives "CREATE TABLE T(a int,b
        /// text,PRIMARY KEY (a))".
        /// </summary>
        public static string GetCreateTableSql(XmlElement table, bool constraint, string tableName)
        {
            StringBuilder sb = new StringBuilder();
            // A non-empty tableName reuses the same field definitions under another table name.
            if (string.IsNullOrEmpty(tableName)) tableName = table.GetAttribute("name");
            sb.AppendFormat("CREATE TABLE {0}(", tableName);
            foreach (XmlElement column in table.SelectNodes("field"))
            {
                sb.AppendFormat("{0} {1},", column.GetAttribute("name"), GetCompatibleType(column.GetAttribute("type")));
            }
            if (constraint && table.HasAttribute("key"))
                sb.AppendFormat("PRIMARY KEY ({0}),", table.GetAttribute("key"));
            sb.Remove(sb.Length - 1, 1);
            sb.Append(")");
            return sb.ToString();
        }

        /// <summary>
        /// 选取的数据连接改变后发生
        /// </summary>
        public event EventHandler SelectedChanged;

        /// <summary>
        /// 激发 SelectedChanged 事件。
        /// </summary>
        internal void RaiseSelectedChanged()
        {
            if (SelectedChanged != null) SelectedChanged(this, EventArgs.Empty);
        }

        public XmlElement SelectedLink
        {
            get
            {
                // Null when nothing is selected, such as right after Add.
                return lbLinks.SelectedValue as XmlElement;
            }
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The server editor is enabled only for SQL Server. The dropdown button (index 0)
            // shows for index 1 and above, and the ellipsis button (index 1) only for Access.
            teServer.Enabled = cbType.SelectedIndex == 1;
            teDatabase.Properties.Buttons[0].Visible = cbType.SelectedIndex >= 1;
            teDatabase.Properties.Buttons[1].Visible = cbType.SelectedIndex == 0;
            teDatabase.Properties.Buttons[1].ToolTip = cbType.SelectedIndex == 0 ? "选择 Access 数据库文件" : "新建一个 SQL Server 数据库";
        }

        private void barManager_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item == biAdd)
            {
                // Clearing the selection raises SelectedChanged, which resets the editors through
                // ClearEditors; Save then creates a new link because SelectedLink is null.
                lbLinks.SelectedIndex = -1;
                tlpLink.Enabled = true;
            }
            else if (e.Item == biUpdate)
            {
                tlpLink.Enabled = true;
            }
            else if (e.Item == biSave)
            {
                // WriteLink gets the selected element to overwrite, or null to append a new one.
                if (CheckInput())
                    WriteLink(SelectedLink);
            }
            else if (e.Item == biDelete)
            {
                XmlNode node = SelectedLink;
                if (node != null)
                {
                    if (MessageBox.Show("确实要删除选中的数据连接吗?", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        return;
                    // The XML node is removed first, while SelectedIndex still points at the
                    // matching list item.
                    links.RemoveChild(node);
                    lbLinks.Items.RemoveAt(lbLinks.SelectedIndex);
                    doc.Save();
                }
            }
            else if (e.Item == biTest)
            {
                TestOpen();
            }
        }

        /// <summary>
        /// Only the name editor is validated, and only for being non-blank after trimming.
        /// </summary>
        private bool CheckInput()
        {
            string text = "";
            if (string.IsNullOrEmpty(teName.Text.Trim()))
                text = "机关名称不能为空。";
            if (text != "")
            {
                MessageBox.Show(string.Format("填写有误: {0}", text), "错误", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        void ClearEditors()
        {
            // "000000" is a code placeholder; InitializeDatabase turns it into an all-zero JGDM
            // after padding.
            teCode.Text = "000000";
            teName.Text = "";
            ce1.Checked = false;
            ce2.Checked = false;
            teServer.Text = "";
            teDatabase.Text = "";
            teUser.Text = "";
            tePassword.Text = "";
            cbType.SelectedIndex = 0;
            labelVer.Text = modelVersion;
        }

        /// <summary>
        /// Shows the entered values and asks for confirmation; answering No returns null and
        /// changes nothing. Otherwise the element (new when e is null) is rewritten from the
        /// editors, the file is saved and the editors are locked again.
        /// </summary>
        private XmlElement WriteLink(XmlElement e)
        {
            if (MessageBox.Show(
                "行政区划代码及附加：" + teCode.Text +
                "\r\n机关名称：" + teName.Text +
                "\r\n机关性质：" + (ce1.Checked ? "属于地税系统" : "不属于地税系统") +
                "\r\n是否计划单列市：" +
                (ce2.Checked ? "属于计划单列市" : "不属于计划单列市") +
                "\r\n\r\n确认输入的信息是否正确，确认保存后，信息不能修改。" +
                "\r\n单击‘是’确认保存，单击‘否’取消保存。",
                "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
            {
                return null;
            }


            bool newNode = e == null;
            if (newNode)
            {
                e = doc.CreateElement("link");
                links.AppendChild(e);
            }
            // All old attributes are removed first because the flags are stored only by presence:
            // an unchecked box must leave no ds or dls attribute, which ReadLink tests with
            // HasAttribute.
            e.RemoveAllAttributes();
            e.SetAttribute("code", teCode.Text);
            e.SetAttribute("name", teName.Text);
            if (ce1.Checked) e.SetAttribute("ds", "1");
            if (ce2.Checked) e.SetAttribute("dls", "1");
            e.SetAttribute("server", teServer.Text);
            e.SetAttribute("database", teDatabase.Text);
            e.SetAttribute("user", teUser.Text);
            e.SetAttribute("password", tePassword.Text);
            // The type is stored as the combo index, so 0 means Access and 1 SQL Server, matching
            // OpenConnection and DrawItem.
            e.SetAttribute("type", cbType.SelectedIndex.ToString());
            e.SetAttribute("ver", modelVersion);
            labelVer.Text = modelVersion;
            doc.Save();
            if (newNode)
                lbLinks.SelectedIndex = lbLinks.Items.Add(e);
            // Repaints existing items, since an edited element's code or name is drawn from its
            // attributes.
            lbLinks.Refresh();
            tlpLink.Enabled = false;
            return e;
        }

        private void ReadLink(XmlElement e)
        {
            if (e == null) return;
            teCode.Text = e.GetAttribute("code");
            teName.Text = e.GetAttribute("name");
            ce1.Checked = e.HasAttribute("ds");
            ce2.Checked = e.HasAttribute("dls");
            teServer.Text = e.GetAttribute("server");
            teDatabase.Text = e.GetAttribute("database");
            teUser.Text = e.GetAttribute("user");
            tePassword.Text = e.GetAttribute("password");
            cbType.SelectedIndex = Convert.ToInt16(e.GetAttribute("type"));
            // Links without a ver attribute are shown as "1.0.0".
            labelVer.Text = e.HasAttribute("ver") ? e.GetAttribute("ver") : "1.0.0";
            tlpLink.Enabled = false;
        }

        /// <summary>
        /// Paints each link as two text lines beside the large icon: the bold "code - name" above
        /// the middle and the type icon with the database text below it. For an item 40 pixels
        /// high, halfHeight is 22. The first rectangle is moved up 22 and bottom-aligned, so that
        /// text ends 2 pixels above the middle; it is then moved down 44 and top-aligned, so the
        /// second line starts 2 pixels below the middle.
        /// </summary>
        void lbLinks_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            e.Handled = true;
            Rectangle bounds = e.Bounds;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color bk = lbLinks.BackColor;
            if (selected) bk = Color.FromArgb(213, 221, 243);
            // A hot-tracked item gets the same colour at alpha 100, which replaces the selected
            // colour when both states apply.
            if ((e.State & DrawItemState.HotLight) != 0) bk = Color.FromArgb(100, 213, 221, 243);
            e.Graphics.FillRectangle(new SolidBrush(bk), bounds);
            if (selected) e.Graphics.DrawRectangle(new Pen(Color.FromArgb(101, 147, 207)), bounds.X, bounds.Y, bounds.Width - 1, bounds.Height);
            e.Graphics.DrawImageUnscaled(ilHuge.Images[0], bounds.X + 3, bounds.Y + 1);
            bounds.X += ilHuge.ImageSize.Width + 8;
            bounds.Width -= ilHuge.ImageSize.Width + 10;
            int halfHeight = bounds.Height / 2 + 2;
            XmlElement item = e.Item as XmlElement;
            StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
            format.Trimming = StringTrimming.EllipsisCharacter;
            format.LineAlignment = StringAlignment.Far;
            bounds.Offset(0, -halfHeight);
            using (Font font = new Font(e.Appearance.Font, FontStyle.Bold))
                e.Graphics.DrawString(string.Format("{0} - {1}", item.GetAttribute("code"),
                    item.GetAttribute("name")), font, SystemBrushes.WindowText, bounds, format);
            bounds.Offset(0, halfHeight * 2);
            // An unparsable type counts as Access (0). Type 2 uses image 8, matching the Oracle
            // entry's image index in cbType.
            int type = 0; int.TryParse(item.GetAttribute("type"), out type);
            Image img = ilSmall.Images[type];
            if (type == 2) img = ilSmall.Images[8];
            e.Graphics.DrawImageUnscaled(img, bounds.X, bounds.Y);
            bounds.X += ilSmall.ImageSize.Width + 3;
            bounds.Width -= ilSmall.ImageSize.Width + 3;
            string db = item.GetAttribute("database");
            // SQL Server links show "server : database". Access paths use path ellipsis, which
            // trims the middle of the path so the file name stays visible.
            if (db == "") db = "未连接到任何数据库!";
            else if (type == 1)
                db = item.GetAttribute("server") + " : " + db;
            else if (type == 0)
                format.Trimming = StringTrimming.EllipsisPath;
            format.LineAlignment = StringAlignment.Near;
            e.Graphics.DrawString(db, e.Appearance.Font, SystemBrushes.GrayText, bounds, format);
        }

        /// <summary>
        /// Builds the connection string for the selected type from the editors; an unknown index
        /// gives "". SQL Server and Oracle fall back to integrated security when the user name is
        /// blank. PersistSecurityInfo keeps the password in Connection.ConnectionString after
        /// opening, which Compact passes on to JRO.
        /// </summary>
        public string GetConnectionString()
        {
            switch (cbType.SelectedIndex)
            {
                case 2:
                    OracleConnectionStringBuilder b2 = new OracleConnectionStringBuilder();
                    b2.PersistSecurityInfo = true;
                    b2.DataSource = teDatabase.Text;
                    b2.UserID = teUser.Text;
                    b2.Password = tePassword.Text;
                    b2.IntegratedSecurity = b2.UserID.Trim() == "";
                    return b2.ConnectionString;
                case 1:
                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder();
                    b.PersistSecurityInfo = true;
                    b.DataSource = teServer.Text;
                    b.InitialCatalog = teDatabase.Text;
                    b.UserID = teUser.Text;
                    b.Password = tePassword.Text;
                    b.IntegratedSecurity = b.UserID.Trim() == "";
                    return b.ConnectionString;
                case 0:
                    OleDbConnectionStringBuilder b1 = new OleDbConnectionStringBuilder();
                    b1.Provider = "Microsoft.Jet.OLEDB.4.0";
                    b1.DataSource = teDatabase.Text;
                    b1.PersistSecurityInfo = true;
                    // With a user name, Access gets User Id and Password. Without one, the
                    // password is used as the Jet database password.
                    if (teUser.Text != "")
                    {
                        b1["User Id"] = teUser.Text;
                        b1["Password"] = tePassword.Text;
                    }
                    else
                        b1["Jet OLEDB:Database Password"] = tePassword.Text;
                    return b1.ConnectionString;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Tag caches the server enumeration, so only the first popup runs the blocking network
        /// search, with placeholder text shown in silver. Later popups reuse the filled list, and
        /// the typed text and colour are restored afterwards.
        /// </summary>
        private void teServer_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (teServer.Tag == null)
            {
                string text = teServer.Text;
                Color fore = teServer.ForeColor;
                teServer.ForeColor = Color.Silver;
                teServer.Text = "正在搜索可用的服务器...";
                teServer.Refresh();
                SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
                var dt = instance.GetDataSources();
                teServer.Tag = dt;
                teServer.Properties.Items.Clear();
                foreach (DataRow dr in dt.Rows)
                {
                    teServer.Properties.Items.Add(dr["ServerName"]);
                }
                teServer.Text = text;
                teServer.ForeColor = fore;
            }
        }

        private void teDatabase_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Access has no database list, so its popup is cancelled; SQL Server lists the
            // server's databases and Oracle lists TNS names.
            e.Cancel = cbType.SelectedIndex < 1;
            if (e.Cancel) return;
            if (cbType.SelectedIndex == 1)
                GetSqlDatabases();
            else if (cbType.SelectedIndex == 2)
                GetOracleDatabases();
        }

        void GetOracleDatabases()
        {
            teDatabase.Properties.Items.Clear();
            teDatabase.Properties.Items.AddRange(OracleHelper.GetTnsNames());
        }

        /// <summary>
        /// Connects to the server's master database with the current credentials and lists the
        /// names in sysdatabases. A blank server does nothing, and a failed connection returns
        /// before the list is cleared, so the previous items remain.
        /// </summary>
        void GetSqlDatabases()
        {
            if (!string.IsNullOrEmpty(teServer.Text))
            {
                using (SqlConnection conn = new SqlConnection())
                {
                    SqlConnectionStringBuilder b = new SqlConnectionStringBuilder(GetConnectionString());
                    b.InitialCatalog = "master";
                    conn.ConnectionString = b.ConnectionString;
                    try
                    {
                        conn.Open();
                        SqlCommand cmd = new SqlCommand("select name from sysdatabases", conn);
                        SqlDataReader reader = cmd.ExecuteReader();
                        teDatabase.Properties.Items.Clear();
                        while (reader.Read())
                            teDatabase.Properties.Items.Add(reader[0]);
                        reader.Close();
                    }
                    catch
                    {
                        return;
                    }
                }
            }
        }

        private void teDatabase_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only the ellipsis button acts; the dropdown button is handled by QueryPopUp.
            if (e.Button.Kind != ButtonPredefines.Ellipsis) return;
            switch (cbType.SelectedIndex)
            {
                case 0:
                    OpenFileDialog dlg1 = new OpenFileDialog();
                    dlg1.Title = "选择一个 Access 文件";
                    dlg1.FileName = teDatabase.Text;
                    dlg1.DefaultExt = "mdb";
                    // A file that does not exist can be chosen, because OpenConnection creates it
                    // from the template.
                    dlg1.CheckFileExists = false;
                    dlg1.Filter = "Access 数据库文件 (*.mdb)|*.mdb|所有文件 (*.*)|*.*";
                    if (dlg1.ShowDialog() == DialogResult.OK)
                        teDatabase.Text = dlg1.FileName;
                    break;
                case 1:
                    if (teServer.Text == "")
                    {
                        MessageBox.Show("请先选择一个服务器。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    // The dialog gets the current connection string and code; on OK its database
                    // name replaces the editor text.
                    using (CreateSQLDatabaseDialog dlg = new CreateSQLDatabaseDialog(GetConnectionString(), teCode.Text))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            teDatabase.Text = dlg.Database;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private System.ComponentModel.IContainer components = null;

        private ImageListBoxControl lbLinks;
        private SplitContainerControl splitContainerControl;
        private TableLayoutPanel tlpLink;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private LabelControl labelControl3;
        private LabelControl labelControl4;
        private LabelControl labelControl5;
        private LabelControl labelControl6;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        private LabelControl labelControl9;
        private TextEdit tePassword;
        private TextEdit teUser;
        private TextEdit teName;
        private TextEdit teCode;
        private CheckEdit ce1;
        private CheckEdit ce2;
        private ImageComboBoxEdit cbType;
        private ImageList ilHuge;
        private ImageList ilSmall;
        private ComboBoxEdit teServer;
        private ComboBoxEdit teDatabase;
        private LabelControl labelVer;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar toolbar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.StandaloneBarDockControl barDockControlStandalone;
        private DevExpress.XtraBars.BarButtonItem biAdd;
        private DevExpress.XtraBars.BarButtonItem biUpdate;
        private DevExpress.XtraBars.BarButtonItem biDelete;
        private DevExpress.XtraBars.BarButtonItem biSave;
        private DevExpress.XtraBars.BarButtonItem biTest;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Editor rows in tlpLink run from top to bottom: code, name, ce1, ce2, type, server,
        /// database, user, password. The code mask takes six digits, a dash and two digits, which
        /// InitializeDatabase strips to digits. The cbType items use small images 0, 1 and 8, the
        /// same indexes DrawItem uses for each type.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbPage));
            lbLinks = new ImageListBoxControl();
            ilHuge = new ImageList(components);
            splitContainerControl = new SplitContainerControl();
            tlpLink = new TableLayoutPanel();
            ce1 = new CheckEdit();
            tePassword = new TextEdit();
            teUser = new TextEdit();
            teName = new TextEdit();
            labelControl1 = new LabelControl();
            labelControl2 = new LabelControl();
            labelControl3 = new LabelControl();
            labelControl4 = new LabelControl();
            labelControl5 = new LabelControl();
            labelControl6 = new LabelControl();
            labelControl7 = new LabelControl();
            labelControl8 = new LabelControl();
            labelControl9 = new LabelControl();
            teCode = new TextEdit();
            ce2 = new CheckEdit();
            cbType = new ImageComboBoxEdit();
            ilSmall = new ImageList(components);
            teServer = new ComboBoxEdit();
            teDatabase = new ComboBoxEdit();
            labelVer = new LabelControl();
            barDockControlStandalone = new DevExpress.XtraBars.StandaloneBarDockControl();
            barManager = new DevExpress.XtraBars.BarManager(components);
            toolbar = new DevExpress.XtraBars.Bar();
            biAdd = new DevExpress.XtraBars.BarButtonItem();
            biUpdate = new DevExpress.XtraBars.BarButtonItem();
            biDelete = new DevExpress.XtraBars.BarButtonItem();
            biSave = new DevExpress.XtraBars.BarButtonItem();
            biTest = new DevExpress.XtraBars.BarButtonItem();
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)lbLinks).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl).BeginInit();
            splitContainerControl.SuspendLayout();
            tlpLink.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ce1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tePassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)teUser.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)teName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)teCode.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ce2.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)teServer.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)teDatabase.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // lbLinks
            lbLinks.Dock = DockStyle.Fill;
            lbLinks.HighlightedItemStyle = HighlightStyle.Skinned;
            lbLinks.HotTrackItems = true;
            lbLinks.HotTrackSelectMode = HotTrackSelectMode.SelectItemOnHotTrackEx;
            lbLinks.ImageList = ilHuge;
            lbLinks.Location = new Point(0, 0);
            lbLinks.Name = "lbLinks";
            lbLinks.Size = new Size(210, 371);
            lbLinks.TabIndex = 0;
            // ilHuge
            ilHuge.ImageStream = (ImageListStreamer)resources.GetObject("ilHuge.ImageStream");
            ilHuge.TransparentColor = Color.Transparent;
            ilHuge.Images.SetKeyName(0, "datalink.png");
            // splitContainerControl
            splitContainerControl.Dock = DockStyle.Fill;
            splitContainerControl.FixedPanel = SplitFixedPanel.None;
            splitContainerControl.Location = new Point(0, 0);
            splitContainerControl.Name = "splitContainerControl";
            splitContainerControl.Panel1.Controls.Add(lbLinks);
            splitContainerControl.Panel1.Text = "Panel1";
            splitContainerControl.Panel2.Controls.Add(tlpLink);
            splitContainerControl.Panel2.Controls.Add(labelVer);
            splitContainerControl.Panel2.Controls.Add(barDockControlStandalone);
            splitContainerControl.Panel2.Text = "Panel2";
            splitContainerControl.Size = new Size(620, 371);
            splitContainerControl.SplitterPosition = 210;
            splitContainerControl.TabIndex = 2;
            splitContainerControl.Text = "splitContainerControl1";
            // tlpLink
            tlpLink.AutoSize = true;
            tlpLink.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlpLink.ColumnCount = 2;
            tlpLink.ColumnStyles.Add(new ColumnStyle());
            tlpLink.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpLink.Controls.Add(ce1, 1, 2);
            tlpLink.Controls.Add(tePassword, 1, 8);
            tlpLink.Controls.Add(teUser, 1, 7);
            tlpLink.Controls.Add(teName, 1, 1);
            tlpLink.Controls.Add(labelControl1, 0, 0);
            tlpLink.Controls.Add(labelControl2, 0, 1);
            tlpLink.Controls.Add(labelControl3, 0, 2);
            tlpLink.Controls.Add(labelControl4, 0, 3);
            tlpLink.Controls.Add(labelControl5, 0, 4);
            tlpLink.Controls.Add(labelControl6, 0, 5);
            tlpLink.Controls.Add(labelControl7, 0, 6);
            tlpLink.Controls.Add(labelControl8, 0, 7);
            tlpLink.Controls.Add(labelControl9, 0, 8);
            tlpLink.Controls.Add(teCode, 1, 0);
            tlpLink.Controls.Add(ce2, 1, 3);
            tlpLink.Controls.Add(cbType, 1, 4);
            tlpLink.Controls.Add(teServer, 1, 5);
            tlpLink.Controls.Add(teDatabase, 1, 6);
            tlpLink.Dock = DockStyle.Top;
            tlpLink.Location = new Point(0, 23);
            tlpLink.Name = "tlpLink";
            tlpLink.RowCount = 9;
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpLink.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tlpLink.Size = new Size(404, 243);
            tlpLink.TabIndex = 1;
            // ce1
            ce1.Location = new Point(119, 57);
            ce1.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            ce1.Name = "ce1";
            ce1.Properties.Caption = "属于地税系统";
            ce1.Size = new Size(177, 19);
            ce1.TabIndex = 11;
            // tePassword
            tePassword.EditValue = "";
            tePassword.Location = new Point(117, 219);
            tePassword.Name = "tePassword";
            tePassword.Properties.Appearance.Font = new Font("Wingdings", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            tePassword.Properties.Appearance.Options.UseFont = true;
            tePassword.Properties.PasswordChar = 'l';
            tePassword.Size = new Size(177, 20);
            tePassword.TabIndex = 17;
            // teUser
            teUser.Location = new Point(117, 192);
            teUser.Name = "teUser";
            teUser.Size = new Size(177, 20);
            teUser.TabIndex = 16;
            // teName
            teName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            teName.Location = new Point(117, 30);
            teName.Name = "teName";
            teName.Properties.MaxLength = 25;
            teName.Size = new Size(284, 20);
            teName.TabIndex = 10;
            // labelControl1
            labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl1.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            labelControl1.Dock = DockStyle.Fill;
            labelControl1.Location = new Point(3, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(108, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "行政区划代码及附加";
            // labelControl2
            labelControl2.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl2.Dock = DockStyle.Fill;
            labelControl2.Location = new Point(3, 30);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(108, 21);
            labelControl2.TabIndex = 1;
            labelControl2.Text = "机关名称";
            // labelControl3
            labelControl3.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl3.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl3.Dock = DockStyle.Fill;
            labelControl3.Location = new Point(3, 57);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(108, 21);
            labelControl3.TabIndex = 2;
            labelControl3.Text = "机关性质";
            // labelControl4
            labelControl4.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl4.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl4.Dock = DockStyle.Fill;
            labelControl4.Location = new Point(3, 84);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(108, 21);
            labelControl4.TabIndex = 3;
            labelControl4.Text = "是否计划单列市";
            // labelControl5
            labelControl5.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl5.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl5.Dock = DockStyle.Fill;
            labelControl5.Location = new Point(3, 111);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(108, 21);
            labelControl5.TabIndex = 4;
            labelControl5.Text = "数据库类型";
            // labelControl6
            labelControl6.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl6.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl6.Dock = DockStyle.Fill;
            labelControl6.Location = new Point(3, 138);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(108, 21);
            labelControl6.TabIndex = 5;
            labelControl6.Text = "服务器名称";
            // labelControl7
            labelControl7.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl7.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl7.Dock = DockStyle.Fill;
            labelControl7.Location = new Point(3, 165);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new Size(108, 21);
            labelControl7.TabIndex = 6;
            labelControl7.Text = "数据库名称";
            // labelControl8
            labelControl8.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl8.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl8.Dock = DockStyle.Fill;
            labelControl8.Location = new Point(3, 192);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(108, 21);
            labelControl8.TabIndex = 7;
            labelControl8.Text = "用户名";
            // labelControl9
            labelControl9.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl9.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl9.Dock = DockStyle.Fill;
            labelControl9.Location = new Point(3, 219);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new Size(108, 21);
            labelControl9.TabIndex = 8;
            labelControl9.Text = "密码";
            // teCode
            teCode.ImeMode = ImeMode.Disable;
            teCode.Location = new Point(117, 3);
            teCode.Name = "teCode";
            teCode.Properties.Mask.AutoComplete = DevExpress.XtraEditors.Mask.AutoCompleteType.Optimistic;
            teCode.Properties.Mask.EditMask = "\\d{6}-\\d{2}";
            teCode.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            teCode.Size = new Size(100, 20);
            teCode.TabIndex = 9;
            // ce2
            ce2.Location = new Point(119, 84);
            ce2.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            ce2.Name = "ce2";
            ce2.Properties.Caption = "属于计划单列市";
            ce2.Size = new Size(177, 19);
            ce2.TabIndex = 12;
            // cbType
            cbType.EditValue = 0;
            cbType.Location = new Point(117, 111);
            cbType.Name = "cbType";
            cbType.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            cbType.Properties.Items.AddRange(new ImageComboBoxItem[] {
                new ImageComboBoxItem("Microsoft Access", 0, 0),
                new ImageComboBoxItem("Microsoft SQL Server", 1, 1),
                new ImageComboBoxItem("Oracle", 2, 8)});
            cbType.Properties.SmallImages = ilSmall;
            cbType.Size = new Size(177, 20);
            cbType.TabIndex = 13;
            cbType.SelectedIndexChanged += new EventHandler(cbType_SelectedIndexChanged);
            // ilSmall
            ilSmall.ImageStream = (ImageListStreamer)resources.GetObject("ilSmall.ImageStream");
            ilSmall.TransparentColor = Color.Transparent;
            ilSmall.Images.SetKeyName(0, "Access07_16.png");
            ilSmall.Images.SetKeyName(1, "data.png");
            ilSmall.Images.SetKeyName(2, "next.png");
            ilSmall.Images.SetKeyName(3, "file_find.png");
            ilSmall.Images.SetKeyName(4, "add.png");
            ilSmall.Images.SetKeyName(5, "del.png");
            ilSmall.Images.SetKeyName(6, "edit.png");
            ilSmall.Images.SetKeyName(7, "save16.png");
            ilSmall.Images.SetKeyName(8, "oracle.png");
            // teServer
            teServer.Location = new Point(117, 138);
            teServer.Name = "teServer";
            teServer.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            teServer.Size = new Size(177, 20);
            teServer.TabIndex = 14;
            teServer.QueryPopUp += new System.ComponentModel.CancelEventHandler(teServer_QueryPopUp);
            // teDatabase
            teDatabase.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            teDatabase.Location = new Point(117, 165);
            teDatabase.Name = "teDatabase";
            teDatabase.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton()});
            teDatabase.Properties.ShowDropDown = ShowDropDown.Never;
            teDatabase.Size = new Size(284, 20);
            teDatabase.TabIndex = 15;
            teDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(teDatabase_QueryPopUp);
            teDatabase.ButtonClick += new ButtonPressedEventHandler(teDatabase_ButtonClick);
            // labelVer
            labelVer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelVer.Appearance.Font = new Font("Tahoma", 8F);
            labelVer.Appearance.ForeColor = Color.Silver;
            labelVer.Location = new Point(3, 355);
            labelVer.Name = "labelVer";
            labelVer.Size = new Size(26, 13);
            labelVer.TabIndex = 18;
            labelVer.Text = "1.0.0";
            labelVer.ToolTip = "数据源版本";
            // barDockControlStandalone
            barDockControlStandalone.CausesValidation = false;
            barDockControlStandalone.Dock = DockStyle.Top;
            barDockControlStandalone.Location = new Point(0, 0);
            barDockControlStandalone.Name = "barDockControlStandalone";
            barDockControlStandalone.Size = new Size(404, 23);
            barDockControlStandalone.Text = "standaloneBarDockControl1";
            // barManager
            barManager.AllowCustomization = false;
            barManager.AllowMoveBarOnToolbar = false;
            barManager.AllowQuickCustomization = false;
            barManager.AllowShowToolbarsPopup = false;
            barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { toolbar });
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.DockControls.Add(barDockControlStandalone);
            barManager.Form = this;
            barManager.Images = ilSmall;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
                biAdd,
                biUpdate,
                biDelete,
                biSave,
                biTest});
            barManager.MaxItemId = 5;
            barManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barManager_ItemClick);
            // toolbar
            toolbar.BarName = "Tools";
            toolbar.DockCol = 0;
            toolbar.DockRow = 0;
            toolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            toolbar.FloatLocation = new Point(250, 143);
            toolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, biAdd, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, biUpdate, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, biDelete, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, biSave, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
                new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, biTest, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            toolbar.OptionsBar.AllowQuickCustomization = false;
            toolbar.OptionsBar.DrawDragBorder = false;
            toolbar.OptionsBar.UseWholeRow = true;
            toolbar.StandaloneBarDockControl = barDockControlStandalone;
            toolbar.Text = "Tools";
            // biAdd
            biAdd.Caption = "添加";
            biAdd.Id = 0;
            biAdd.ImageIndex = 4;
            biAdd.Name = "biAdd";
            // biUpdate
            biUpdate.Caption = "修改";
            biUpdate.Id = 1;
            biUpdate.ImageIndex = 6;
            biUpdate.Name = "biUpdate";
            // biDelete
            biDelete.Caption = "删除";
            biDelete.Id = 2;
            biDelete.ImageIndex = 5;
            biDelete.Name = "biDelete";
            // biSave
            biSave.Caption = "保存";
            biSave.Id = 3;
            biSave.ImageIndex = 7;
            biSave.Name = "biSave";
            // biTest
            biTest.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            biTest.Caption = "测试连接";
            biTest.Id = 4;
            biTest.ImageIndex = 2;
            biTest.Name = "biTest";
            // barDockControlTop
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Size = new Size(620, 0);
            // barDockControlBottom
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 371);
            barDockControlBottom.Size = new Size(620, 0);
            // barDockControlLeft
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Size = new Size(0, 371);
            // barDockControlRight
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(620, 0);
            barDockControlRight.Size = new Size(0, 371);
            // DbPage
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(splitContainerControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "DbPage";
            Size = new Size(620, 371);
            ((System.ComponentModel.ISupportInitialize)lbLinks).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl).EndInit();
            splitContainerControl.ResumeLayout(false);
            tlpLink.ResumeLayout(false);
            tlpLink.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ce1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tePassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)teUser.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)teName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)teCode.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ce2.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)teServer.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)teDatabase.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
        }
    }
}
