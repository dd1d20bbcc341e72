/*
 * Runs SQL over ODBC against the connection string named "Hadoop" and returns each result set in
 * an ActionResults holding a loaded DataTable. Every method follows the same steps: it replaces
 * the shared actionResult with a fresh one, opens a new connection, executes a reader and loads it
 * into ResultTable. Reader, command and connection are disposed on exit. Four methods run fixed
 * queries capped at 100 rows, and one filters by artist name. On an OdbcException the failure is
 * recorded on actionResult before the exception is rethrown.
 */
using System.Configuration;
using System.Data.Odbc;

namespace DataAccessLayer
{
    using DataAccessLayer.Models;

    public class HadoopDataAccessLayer : IHadoopDataAccessLayer
    {
        /// <summary>
        /// Each method's using block reassigns this, so it refers to a live connection only during
        /// that call.
        /// </summary>
        private OdbcConnection conn;

        private ActionResults actionResult;

        public HadoopDataAccessLayer()
        {
            this.actionResult = new ActionResults();
        }

        public ActionResults ExecuteSqlStatement(string sqlStatement)
        {
            this.actionResult = new ActionResults();

            // If the "Hadoop" entry is absent, the indexer returns null and this line throws
            // NullReferenceException outside the try, so nothing is recorded in actionResult.
            using (this.conn = new OdbcConnection(ConfigurationManager.ConnectionStrings["Hadoop"].ConnectionString))
            using (OdbcCommand cmd = new OdbcCommand(sqlStatement, this.conn))
            {
                try
                {
                    conn.Open();

                    using (OdbcDataReader odbcResult = cmd.ExecuteReader())
                    {
                        // Load reads every row into ResultTable, building the columns from the
                        // reader's schema, before the reader is disposed.
                        this.actionResult.ResultTable.Load(odbcResult);
                    }
                }
                catch (OdbcException odbcEx)
                {
                    this.actionResult.ActionStatus = false;
                    this.actionResult.ErrorException = odbcEx;
                    // Rethrowing means nothing is returned on failure, and the false status stays
                    // only on the actionResult field. Other exception types are not caught and
                    // pass through unrecorded.
                    throw;
                }
            }

            // Reached only on success, so a returned object has ActionStatus true and
            // ErrorException null.
            return this.actionResult;
        }

        /// <summary>
        /// Returns at most 100 album rows with all columns. There is no ORDER BY, so the source
        /// decides which rows come back.
        /// </summary>
        public ActionResults RetrieveTop10Albumns()
        {
            this.actionResult = new ActionResults();

            using (this.conn = new OdbcConnection(ConfigurationManager.ConnectionStrings["Hadoop"].ConnectionString))
            using (OdbcCommand cmd = new OdbcCommand(
                    @"SELECT * FROM album LIMIT 100;", this.conn))
            {
                try
                {
                    conn.Open();

                    using (OdbcDataReader odbcResult = cmd.ExecuteReader())
                    {
                        this.actionResult.ResultTable.Load(odbcResult);
                    }
                }
                catch (OdbcException odbcEx)
                {
                    this.actionResult.ActionStatus = false;
                    this.actionResult.ErrorException = odbcEx;
                    throw;
                }
            }

            return this.actionResult;
        }

        public ActionResults RetrieveTop10Artists()
        {
            this.actionResult = new ActionResults();

            using (this.conn = new OdbcConnection(ConfigurationManager.ConnectionStrings["Hadoop"].ConnectionString))
            using (OdbcCommand cmd = new OdbcCommand(
                    @"SELECT * FROM artist LIMIT 100;", this.conn))
            {
                try
                {
                    conn.Open();

                    using (OdbcDataReader odbcResult = cmd.ExecuteReader())
                    {
                        this.actionResult.ResultTable.Load(odbcResult);
                    }
                }
                catch (OdbcException odbcEx)
                {
                    this.actionResult.ActionStatus = false;
                    this.actionResult.ErrorException = odbcEx;
                    throw;
                }
            }

            return this.actionResult;
        }

        /// <summary>
        /// The inner join drops artists with no matching albumid rows and returns at most 100 name
        /// and title pairs.
        /// </summary>
        public ActionResults RetrieveTop10ArtistAndAlbum()
        {
            this.actionResult = new ActionResults();

            using (this.conn = new OdbcConnection(ConfigurationManager.ConnectionStrings["Hadoop"].ConnectionString))
            using (OdbcCommand cmd = new OdbcCommand(
                    @"SELECT art.name, alb.title 
                                                        FROM artist art
                                                        INNER JOIN album alb 
                                                        ON art.artistid = alb.artistid 
                                                        LIMIT 100;", this.conn))
            {
                try
                {
                    conn.Open();
                    using (OdbcDataReader odbcResult = cmd.ExecuteReader())
                    {
                        this.actionResult.ResultTable.Load(odbcResult);
                    }
                }
                catch (OdbcException odbcEx)
                {
                    this.actionResult.ActionStatus = false;
                    this.actionResult.ErrorException = odbcEx;
                    throw;
                }
            }


            return this.actionResult;
        }

        public ActionResults RetrieveFilteredArtistAlbums(string filterArtist)
        {
            this.actionResult = new ActionResults();

            using (this.conn = new OdbcConnection(ConfigurationManager.ConnectionStrings["Hadoop"].ConnectionString))
            using (OdbcCommand cmd = new OdbcCommand(
                    @"SELECT art.name, alb.title 
                                                        FROM artist art
                                                        INNER JOIN album alb 
                                                        ON art.artistid = alb.artistid
                                                        Where art.name LIKE ? LIMIT 100;", this.conn))
            {
                // ODBC binds ? placeholders by position, so this parameter name is not matched
                // against the SQL. The % wrapping makes a contains-match: "Queen" becomes
                // "%Queen%". A null filter yields "%%", and any % or _ in the filter act as
                // wildcards.
                cmd.Parameters.AddWithValue("@filterArtist", "%" + filterArtist + "%");

                try
                {
                    conn.Open();

                    using (OdbcDataReader odbcResult = cmd.ExecuteReader())
                    {
                        this.actionResult.ResultTable.Load(odbcResult);
                    }
                }
                catch (OdbcException odbcEx)
                {
                    this.actionResult.ActionStatus = false;
                    this.actionResult.ErrorException = odbcEx;
                    throw;
                }
            }

            return this.actionResult;
        }
    }
}
