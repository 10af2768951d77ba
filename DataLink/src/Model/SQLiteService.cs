/*
 * Opens one SQLite connection on first request and caches it in DBContext, so later calls return
 * the same connection. The first call creates the DataLink/LiveWeights folder under local storage,
 * opens the database file there and creates the tables for both record types.
 */
using System;
using System.Threading.Tasks;
using SQLite;
using PCLStorage;
using System.IO;

namespace DataLink.Model
{
    public class SQLiteService : ISQLiteService
    {

        SQLiteAsyncConnection DBContext;

        public async Task<SQLiteAsyncConnection> GetDBContext()
        {
            if(DBContext != null)
            {
                return DBContext;
            }

            IFileSystem fileSystem = FileSystem.Current;
            IFolder rootFolder = fileSystem.LocalStorage;

            Directory.CreateDirectory(rootFolder.Path + "/DataLink/LiveWeights/");
           


            // DateTime columns are stored as tick counts.
            DBContext = new SQLiteAsyncConnection(rootFolder.Path +  "/DataLink/LiveWeights/sessionRecording.sqlite3", storeDateTimeAsTicks: true);

            await DBContext.CreateTableAsync<LiveSessionWeightRecord>().ContinueWith(results =>
            {
            });

            await DBContext.CreateTableAsync<LiveSessionModel>().ContinueWith(results =>
            {
            });

           
            return DBContext;
        }

        
    }
}
