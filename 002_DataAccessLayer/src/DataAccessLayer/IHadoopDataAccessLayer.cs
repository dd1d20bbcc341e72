/*
 * Declares the query operations the data access class exposes, each returning an ActionResults.
 */
namespace DataAccessLayer
{
    using DataAccessLayer.Models;
    using System.Data.Odbc;

    internal interface IHadoopDataAccessLayer
    {
        ActionResults ExecuteSqlStatement(string sqlStatement);

        ActionResults RetrieveTop10Albumns();

        ActionResults RetrieveTop10ArtistAndAlbum();

        ActionResults RetrieveTop10Artists();

        ActionResults RetrieveFilteredArtistAlbums(string filterArtist);
    }
}
