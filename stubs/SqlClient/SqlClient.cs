// Stand-in for System.Data.SqlClient: no SQL Server can be had on these machines, so the calls that
// the server's SQL.cs makes are handed on to PostgreSQL through Npgsql. Only the members SQL.cs calls exist.
// A stored procedure call becomes "SELECT * FROM name(param => value, ...)".
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace System.Data.SqlClient
{
    internal class SqlConnection : IDisposable
    {
        internal readonly NpgsqlConnection Spojeni;

        public SqlConnection(string connectionString)
        {
            Spojeni = new NpgsqlConnection(connectionString);
        }

        public string DataSource { get { return Spojeni.DataSource; } }

        public void Open() { Spojeni.Open(); }

        public void Close() { Spojeni.Close(); }

        public void Dispose() { Spojeni.Dispose(); }
    }

    internal class SqlException : DbException
    {
        public SqlException(PostgresException ex) : base(ex.MessageText, ex)
        {
            int cislo;
            // Number holds the PostgreSQL SQLSTATE when it is all digits and 0 otherwise, unlike
            // SqlClient, where it is SQL Server's error number.
            Number = int.TryParse(ex.SqlState, out cislo) ? cislo : 0;
        }

        /// <summary>SQLSTATE chyby, když je číselný (RAISE ... USING ERRCODE = '60001').</summary>
        public int Number { get; private set; }
    }

    internal class SqlParameter
    {
        public string ParameterName;
        public SqlDbType SqlDbType;
        public object Value;

        /// <summary>Převede hodnotu na deklarovaný typ parametru, jak to dělá SqlClient.</summary>
        internal object Prevedena()
        {
            if (Value == DBNull.Value) return DBNull.Value;
            switch (SqlDbType)
            {
                case SqlDbType.VarChar: return Convert.ToString(Value);
                case SqlDbType.Int: return Convert.ToInt32(Value);
                case SqlDbType.Bit: return Convert.ToBoolean(Value);
                default: return Value;
            }
        }
    }

    internal class SqlParameterCollection
    {
        internal readonly List<SqlParameter> Seznam = new List<SqlParameter>();

        public SqlParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            var p = new SqlParameter { ParameterName = parameterName, SqlDbType = sqlDbType };
            Seznam.Add(p);
            return p;
        }

        public SqlParameter this[string parameterName]
        {
            // An unknown name gives null here, unlike SqlClient, which throws
            // IndexOutOfRangeException.
            get { return Seznam.Find(p => p.ParameterName == parameterName); }
        }
    }

    internal class SqlCommand : IDisposable
    {
        private readonly string nazev;
        private readonly SqlConnection spojeni;
        private NpgsqlCommand prikaz;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            nazev = cmdText;
            spojeni = connection;
            Parameters = new SqlParameterCollection();
        }

        public CommandType CommandType { get; set; }

        public SqlParameterCollection Parameters { get; private set; }

        public object ExecuteScalar() { return Proved(c => c.ExecuteScalar()); }

        public SqlDataReader ExecuteReader() { return Proved(c => new SqlDataReader(c.ExecuteReader())); }

        public int ExecuteNonQuery() { return Proved(c => c.ExecuteNonQuery()); }

        public void Dispose() { if (prikaz != null) prikaz.Dispose(); }

        private T Proved<T>(Func<NpgsqlCommand, T> akce)
        {
            // A parameter left at null is not sent, so the procedure's default applies.
            var argumenty = new List<string>();
            prikaz = new NpgsqlCommand { Connection = spojeni.Spojeni };
            foreach (var p in Parameters.Seznam)
            {
                if (p.Value == null) continue;
                string jmeno = "p" + prikaz.Parameters.Count;
                argumenty.Add(p.ParameterName + " => @" + jmeno);
                prikaz.Parameters.AddWithValue(jmeno, p.Prevedena());
            }
            // CommandType is ignored and the name is always called as a function, while SqlClient
            // runs the text as SQL unless CommandType is StoredProcedure.
            prikaz.CommandText = "SELECT * FROM " + nazev + "(" + string.Join(", ", argumenty) + ")";
            try
            {
                return akce(prikaz);
            }
            catch (PostgresException ex)
            {
                throw new SqlException(ex);
            }
        }
    }

    internal class SqlDataReader : IDisposable
    {
        private readonly NpgsqlDataReader ctecka;

        internal SqlDataReader(NpgsqlDataReader reader) { ctecka = reader; }

        public object this[string name] { get { return ctecka[name]; } }

        public bool Read() { return ctecka.Read(); }

        public void Close() { ctecka.Close(); }

        public void Dispose() { ctecka.Dispose(); }
    }
}
