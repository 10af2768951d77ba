/*
 * Runs SQL against a SQL Server instance on the local machine and hands results back as a DataSet.
 * Each SQL command is built by joining caller-supplied fragments onto fixed keywords. Every method
 * opens its own SqlConnection from the shared connection string and closes it in a finally block,
 * so the connection is released whether the command succeeds or throws. Write methods other than
 * WhereAdd then re-read the table on the same connection, so the caller gets its contents after
 * the change.
 */
using System.Data;
using System.Data.SqlClient;

namespace DataLink
{
	/// <summary>
	/// 对数据库的操作
	/// </summary>
	public class DataOperate
	{
		/// <summary>
		/// Built once by the constructor and only read afterwards, by every method.
		/// </summary>
		private string connstr;
		public DataOperate(string uid,string pwd,string database)
		{
			// Uses SQL Server authentication against the local default instance, and the three
			// arguments are appended verbatim with no quoting.
			connstr="server=(local);uid="+uid+";pwd="+pwd+";database="+database;
		}
		/// <summary>
        /// 数据的查询
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="WhereStr">Where后的条件语句</param>
        /// <returns></returns>
        public DataSet GetSelectDataSet(string TableName,string WhereStr)
        {
            // WhereStr follows the table name as-is, so it must carry its own WHERE keyword, or be
            // empty to fetch every row; "Users" with "where id=3" gives "select * from  Users
            // where id=3".
            string sqlstr = "select * from  "+TableName+"  "+ WhereStr;
            SqlConnection myconn=new SqlConnection(connstr);
            try
            {
                myconn.Open();
                SqlDataAdapter myda=new SqlDataAdapter(sqlstr,myconn);
                DataSet myds=new DataSet();
                myda.Fill(myds);
                // The finally block still runs after this return, but the DataSet keeps its rows
                // in memory, so the caller can use it after the connection is closed.
                return myds;
            }
            finally
            {
                myconn.Close();
            }
        }
		/// <summary>
        /// 对数据的修改
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="updatesql">Update后的数据修改语句</param>
        /// <param name="WhereStr">Where后的条件语句</param>
        /// <param name="orderbystr">Desc后的排序语句</param>
        /// <returns></returns>
        public DataSet GetUpdateDataSet(string TableName, string updatesql, string WhereStr, string orderbystr)
        {
            // Here the method supplies "where" itself, so WhereStr is only the condition; "Users",
            // "age=21" and "id=3" give "update Users  set  age=21 where id=3".
            string sqlstrupdate = "update " + TableName + "  set  " + updatesql + " where " + WhereStr;
            SqlConnection myconn1 = new SqlConnection(connstr);
            try
            {
                myconn1.Open();
                SqlCommand mycmd = new SqlCommand(sqlstrupdate, myconn1);
                mycmd.ExecuteNonQuery();
                // orderbystr must be a bare column name with no direction, since " desc" is always
                // appended after it.
                string sqlstr1 = "select * from " + TableName + "  order by " + orderbystr + " desc";
                SqlDataAdapter myda1 = new SqlDataAdapter(sqlstr1, myconn1);
                DataSet myds1 = new DataSet();
                myda1.Fill(myds1);
                return myds1;
            }
            finally
            {
                myconn1.Close();
            }
        }
		/// <summary>
        /// 数据的添加（没有查询语句）
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <param name="Addstr">要添加的字段</param>
        /// <param name="Valuestr">要添加的值</param>
        public void WhereAdd(string TableName, string Addstr, string Valuestr)
        {
            // Addstr and Valuestr are comma-separated lists that must match in count and order,
            // and text literals carry their own quotes, e.g. "name,age" with "'Li',20".
            string sqlstradd = "insert into "+TableName+" ("+Addstr+")values("+Valuestr+")";
            SqlConnection myconn=new SqlConnection(connstr);
            try
            {
                myconn.Open();
                SqlCommand mycmdadd=new SqlCommand(sqlstradd,myconn);
                mycmdadd.ExecuteNonQuery();
            }
            finally
            {
                myconn.Close();
            }
        }
	    /// <summary>
	    /// Runs the same insert as WhereAdd and then re-reads the whole table in descending
	    /// orderbyStr order.
	    /// </summary>
	    public DataSet GetAddDataSet(string TableName,string Addstr,string Valuestr,string orderbyStr) 
	    {
	        string sqlstradd= "insert into "+TableName+"  ("+Addstr+")values("+Valuestr+")";
	        SqlConnection myconn=new SqlConnection(connstr);
	        try
	        {
	            myconn.Open();
	            SqlCommand mycmdadd=new SqlCommand(sqlstradd,myconn);
	            mycmdadd.ExecuteNonQuery();
	            string sqlstr1= "select * from "+TableName+" order by "+orderbyStr+" desc";
	            SqlDataAdapter myda1=new SqlDataAdapter(sqlstr1,myconn);
	            DataSet myds1=new DataSet();
	            myda1.Fill(myds1);
	            return myds1;
	        }
	        finally
	        {
	            myconn.Close();
	        }
	    }
		public DataSet GetDeleteDataSet(string TableName,string Wherestr,string orderbyStr) 
	    {
	        // Wherestr is only the condition; an empty value leaves a bare "where" and the command
	        // fails. No transaction joins the delete to the following select, so a failing select
	        // leaves the deletion in place.
	        string sqlstradd= "delete from "+TableName+" where  "+Wherestr;
	        SqlConnection myconn=new SqlConnection(connstr);
	        try
	        {
	            myconn.Open();
	            SqlCommand mycmdadd=new SqlCommand(sqlstradd,myconn);
	            mycmdadd.ExecuteNonQuery();
	            string sqlstr1= "select * from "+TableName+" order by "+orderbyStr+" desc";
	            SqlDataAdapter myda1=new SqlDataAdapter(sqlstr1,myconn);
	            DataSet myds1=new DataSet();
	            myda1.Fill(myds1);
	            return myds1;
	        }
	        finally
	        {
	            myconn.Close();
	        }
	    }	
		/// <summary>
        /// 一笔数据的查询
        /// </summary>
        /// <param name="SQLstr">SQL语句</param>
        /// <returns></returns>
        public DataSet YLBselect(string SQLstr)
        {
            // Runs the caller's full SQL text unchanged; a batch with several selects fills one
            // DataTable per result set.
            string sqlstr1 = SQLstr;
            SqlConnection myconn1 = new SqlConnection(connstr);
            try
            {
                myconn1.Open();
                SqlDataAdapter myda1 = new SqlDataAdapter(sqlstr1, myconn1);
                DataSet myds1 = new DataSet();
                myda1.Fill(myds1);
                return myds1;
            }
            finally
            {
                myconn1.Close();
            }
        }
        /// <summary>
        /// 一笔数据的添加
        /// </summary>
        /// <param name="ADDstr">添加SQL语句</param>
        /// <param name="SQLstr">查询SQL语句</param>
        /// <returns></returns>
        public DataSet YLBadd(string ADDstr, string SQLstr)
        {
            // ADDstr runs first through ExecuteNonQuery, then SQLstr fills the returned DataSet;
            // if SQLstr fails, the change from ADDstr has already taken effect.
            string sqlstr1 = ADDstr;
            SqlConnection myconn1 = new SqlConnection(connstr);
            try
            {
                myconn1.Open();
                SqlCommand cmd = new SqlCommand(sqlstr1, myconn1);
                cmd.ExecuteNonQuery();
                string sqlstr2 = SQLstr;
                SqlDataAdapter myda1 = new SqlDataAdapter(sqlstr2, myconn1);
                DataSet myds1 = new DataSet();
                myda1.Fill(myds1);
                return myds1;
            }
            finally
            {
                myconn1.Close();
            }
        }
	}
}
