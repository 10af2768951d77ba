/*
 * Hands out the async SQLite connection used for local database access.
 */
using SQLite;
using System.Threading.Tasks;

namespace DataLink.Model
{
    public interface ISQLiteService
    {
        Task<SQLiteAsyncConnection> GetDBContext();
    }
}
