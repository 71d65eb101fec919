// Stand-in for the maker's Utils.DataBase.OleDbSql, which ran Access SQL and the Access file's
// saved queries on the Jet engine. This one hands the same work to MariaDB through MySqlConnector:
// the file at the given path holds the connection string, and the saved queries are stored procedures.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace Utils.DataBase
{
    public class OleDbSql
    {
        private string vPath;
        private string vProcedure;
        private OleDbSqlParameters vParameters = new OleDbSqlParameters();

        public OleDbSql(string _Path)
        {
            vPath = _Path;
        }

        public string SqlQuery { get; set; }

        public OleDbSqlParameters Parameters
        {
            get { return vParameters; }
        }

        public void PrepareProcedure(string _Name)
        {
            vProcedure = _Name;
            vParameters = new OleDbSqlParameters();
        }

        public int ExecuteSqlProcedure(ref DataSet _DataSet)
        {
            using (MySqlConnection con = Open())
                return Fill(ProcedureCommand(con), _DataSet);
        }

        public void ExecuteNonQueryProcedure()
        {
            using (MySqlConnection con = Open())
                ProcedureCommand(con).ExecuteNonQuery();
        }

        /// <summary>
        /// Gives back the id of the row that the procedure inserted, as Jet's @@IDENTITY did.
        /// </summary>
        public void ExecuteNonQueryProcedure(ref object _ID)
        {
            using (MySqlConnection con = Open())
            {
                ProcedureCommand(con).ExecuteNonQuery();
                _ID = Convert.ToInt32(new MySqlCommand("SELECT LAST_INSERT_ID()", con).ExecuteScalar());
            }
        }

        public int ExecuteSql(string _Sql, ref DataSet _DataSet)
        {
            using (MySqlConnection con = Open())
                return Fill(new MySqlCommand(Translate(_Sql), con), _DataSet);
        }

        public int ExecuteSql(ref DataSet _DataSet)
        {
            return ExecuteSql(SqlQuery, ref _DataSet);
        }

        public int ExecuteNonQuery(string _Sql)
        {
            using (MySqlConnection con = Open())
                return new MySqlCommand(Translate(_Sql), con).ExecuteNonQuery();
        }

        /// <summary>
        /// A 64-bit count comes back as an int, as Jet gives it.
        /// </summary>
        public object ExecuteScalar(string _Sql)
        {
            using (MySqlConnection con = Open())
            {
                object value = new MySqlCommand(Translate(_Sql), con).ExecuteScalar();
                return value is long ? (object)Convert.ToInt32(value) : value;
            }
        }

        private MySqlConnection Open()
        {
            MySqlConnection con = new MySqlConnection(File.ReadAllText(vPath).Trim());
            con.Open();
            return con;
        }

        private MySqlCommand ProcedureCommand(MySqlConnection _Con)
        {
            string marks = string.Join(", ", vParameters.ConvertAll(p => "?").ToArray());
            MySqlCommand cmd = new MySqlCommand("CALL " + vProcedure + "(" + marks + ")", _Con);
            foreach (OleDbSqlParameter p in vParameters)
                cmd.Parameters.Add(new MySqlParameter { Value = p.Value ?? DBNull.Value });
            return cmd;
        }

        private static int Fill(MySqlCommand _Cmd, DataSet _DataSet)
        {
            return new MySqlDataAdapter(_Cmd).Fill(_DataSet);
        }

        /// <summary>
        /// The only Access SQL that MariaDB reads otherwise: DELETE * FROM, and FORMAT("text","format")
        /// which stands for its text.
        /// </summary>
        private static string Translate(string _Sql)
        {
            _Sql = Regex.Replace(_Sql, @"DELETE\s+\*\s+FROM", "DELETE FROM", RegexOptions.IgnoreCase);
            return Regex.Replace(_Sql, @"FORMAT\((""[^""]*"")\s*,\s*""[^""]*""\)", "$1", RegexOptions.IgnoreCase);
        }
    }

    /// <summary>
    /// Bound by its position in the call, as OLE DB does: its name and type are not needed.
    /// </summary>
    public class OleDbSqlParameter
    {
        public object Value { get; set; }
    }

    public class OleDbSqlParameters : List<OleDbSqlParameter>
    {
        public OleDbSqlParameter Add(string _Name, OleDbType _Type)
        {
            OleDbSqlParameter p = new OleDbSqlParameter();
            base.Add(p);
            return p;
        }

        public OleDbSqlParameter Add(string _Name, OleDbType _Type, int _Size)
        {
            return Add(_Name, _Type);
        }
    }
}
