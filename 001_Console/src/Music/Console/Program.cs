/*
 * Runs three top-10 queries through one HadoopDataAccessLayer in a fixed order, prints every value
 * of every returned row, then waits for Enter.
 */
namespace Console
{
    internal class Program
    {
        private static DataAccessLayer.HadoopDataAccessLayer dal;

        /// <summary>
        /// Shared by all three queries; each call replaces the previous result.
        /// </summary>
        private static DataAccessLayer.Models.ActionResults result;

        private static void Main( string[] args )
        {
            try
            {
                dal = new DataAccessLayer.HadoopDataAccessLayer();

                result = dal.RetrieveTop10Albumns();
                // Prints a separator, then one "Item:" line per column in column order; two rows
                // of three columns give two separators and six item lines.
                foreach (System.Data.DataRow row in result.ResultTable.Rows)
                {
                    System.Console.WriteLine("--- Row ---");
                    foreach (var item in row.ItemArray)
                    {
                       System.Console.Write("Item: ");
                       System.Console.WriteLine(item);
                    }
                }

                // Uses the same printing loop as the first query.
                result = dal.RetrieveTop10ArtistAndAlbum();
                foreach (System.Data.DataRow row in result.ResultTable.Rows)
                {
                    System.Console.WriteLine("--- Row ---");
                    foreach(var item in row.ItemArray)
                    {
                        System.Console.Write("Item: ");
                        System.Console.WriteLine(item);
                    }
                }
                // Uses the same printing loop again.
                result = dal.RetrieveTop10Artists();
                foreach (System.Data.DataRow row in result.ResultTable.Rows)
                {
                    System.Console.WriteLine("--- Row ---");
                    foreach (var item in row.ItemArray)
                    {
                        System.Console.Write("Item: ");
                        System.Console.WriteLine(item);
                    }
                }

                System.Console.WriteLine("Hit <Enter> to close window.");
                System.Console.ReadLine();
            }
            catch ( System.Exception exception )
            {
                // An exception from any query skips the remaining queries; only its message is
                // printed, and ReadLine keeps the window open.
                System.Console.WriteLine( exception.Message );
                System.Console.ReadLine();
            }
        }
    }
}
