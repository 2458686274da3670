/*
 * Keeps per-user avatar timestamps and wireless sensor labels in a local SQLite file through
 * sqlite-net. The static setup methods store the file path in a shared static field and create the
 * tables only when the file does not exist yet. Instance methods each open a new connection to
 * that path, so CreateDatabase or CreateDatabaseAsync must run before any of them. The async
 * instance methods queue on one semaphore per helper instance, so calls on the same helper run one
 * at a time, while DeleteAvatarSync does not wait on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using SQLite;

namespace PrilaZa
{
    public class DatabaseHelper : IDatabaseHelper
    {
        /// <summary>
        /// The initial count of 1 makes this a lock for this instance only; two DatabaseHelper
        /// objects do not block each other.
        /// </summary>
        readonly SemaphoreSlim semaphoreSlim = new SemaphoreSlim(1);
        /// <summary>
        /// Static, so every instance reads the path set by the last call to CreateDatabase or
        /// CreateDatabaseAsync.
        /// </summary>
        static string _dbPath;

        /// <summary>
        /// Tables are created only for a new file; an existing file missing the WirelessInfo table
        /// is left unchanged here, and CreateIfNotExists covers that case.
        /// </summary>
        public static void CreateDatabase(string dbPath)
        {
            _dbPath = dbPath;
            if (!File.Exists(dbPath))
            {
                using SQLiteConnection conn = new SQLiteConnection(dbPath, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite);

                conn.CreateTable<AvatarInfo>();

                // If creating WirelessInfo throws, the error is dropped and the AvatarInfo table
                // already created stays in place.
                try
                {
                    conn.CreateTable<WirelessInfo>();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Despite its name this blocks the caller on each Wait until the table exists.
        /// </summary>
        public static void CreateDatabaseAsync(string dbPath)
        {
            _dbPath = dbPath;
            if (!File.Exists(dbPath))
            {
                SQLiteAsyncConnection conn = new SQLiteAsyncConnection(_dbPath);

                conn.CreateTableAsync<AvatarInfo>().Wait();

                try
                {
                    conn.CreateTableAsync<WirelessInfo>().Wait();
                }
                catch (Exception)
                {
                }
            }
        }

        public async Task AddAvatarAsync(AvatarInfo avatar)
        {
            // Waits with no timeout; the finally block releases the semaphore even when the insert
            // throws.
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                // A second insert with an IdUser that already has a row breaks the primary key and
                // throws; UpdateAvatarAsync replaces instead.
                await connection.InsertAsync(avatar);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task UpdateAvatarAsync(AvatarInfo avatar)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                await connection.InsertOrReplaceAsync(avatar);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Returns the number of deleted rows, or 0 when nothing matches or anything throws. A
        /// positive id deletes that user; 0 or a negative id deletes every row with IdUser &gt;= 0,
        /// so DeleteAvatarSync(0) removes the installer row and all user rows.
        /// </summary>
        public int DeleteAvatarSync(int id)
        {
            try
            {
                using var connection = new SQLiteConnection(_dbPath);

                if (id > 0)
                {
                    var query = connection.Table<AvatarInfo>().Where(avt => avt.IdUser == id);
                    // Counting first returns 0 without running a delete when the user has no row.
                    if (query.Count() == 0)
                    {
                        return 0;
                    }

                    return query.Delete(avt => avt.IdUser == id);
                }

                return connection.Table<AvatarInfo>().Delete(avt => avt.IdUser >= 0);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// FirstAsync throws when no row has this IdUser; GetAsyncAvatarByIdUser returns null
        /// instead.
        /// </summary>
        public async Task<AvatarInfo> GetAvatarByIdUser(int idUser)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                var query = await connection.Table<AvatarInfo>().Where(avt => avt.IdUser == idUser).FirstAsync();

                return query;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<AvatarInfo> GetAsyncAvatarByIdUser(int idUser)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                var query = connection.Table<AvatarInfo>().Where(avt => avt.IdUser == idUser);
                // Count and fetch are two queries, but both run while the semaphore is held.
                var count = await query.CountAsync();
                if (count == 0)
                {
                    return null;
                }

                return await query.FirstAsync();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<IEnumerable<AvatarInfo>> GetAllAvatarsAsync()
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                // Returns an empty list when the table has no rows.
                var result = connection.Table<AvatarInfo>().ToListAsync();

                return await result;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        /// <summary>
        /// Reads _dbPath, so it must follow one of the create methods; CreateTable also adds the
        /// table to a file that already exists, and any exception is dropped.
        /// </summary>
        public static void CreateIfNotExists()
        {
            using SQLiteConnection conn = new SQLiteConnection(_dbPath, SQLiteOpenFlags.Create | SQLiteOpenFlags.ReadWrite);

            try
            {
                conn.CreateTable<WirelessInfo>();
                var entries = conn.Table<WirelessInfo>().FirstOrDefault();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Blocks on Wait, and any failure to create the table is dropped.
        /// </summary>
        public static void CreateIfNotExistsAsync()
        {
            SQLiteAsyncConnection conn = new SQLiteAsyncConnection(_dbPath);
            try
            {
                conn.CreateTableAsync<WirelessInfo>().Wait();
            }
            catch (Exception)
            {
            }
        }

        public async Task<WirelessInfo> GetAsyncSensoreBySeriale(string seriale)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                // Seriale is the primary key, so this matches at most one row.
                var query = connection.Table<WirelessInfo>().Where(avt => avt.Seriale == seriale);
                var count = await query.CountAsync();
                if (count == 0)
                {
                    return null;
                }

                var result = await query.FirstAsync();
                return result;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task AddWirelessAsync(WirelessInfo wireless)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                await connection.InsertAsync(wireless);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task UpdateWirelessAsync(WirelessInfo wireless)
        {
            await semaphoreSlim.WaitAsync();
            try
            {
                var connection = new SQLiteAsyncConnection(_dbPath);

                // Replaces the row with the same Seriale, for example to give a sensor a new
                // Etichetta, or inserts it when absent.
                await connection.InsertOrReplaceAsync(wireless);
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }

    [Table("AvatarInfo")]
    public class AvatarInfo
    {
        /// <summary>
        /// One row per user; 0 is the signed-in installer.
        /// </summary>
        [PrimaryKey]
        public int IdUser { get; set; }

        /// <summary>
        /// Server time of the avatar image kept on disk for this user.
        /// </summary>
        public DateTime? IncrementDateTimeUtc { get; set; }
    }

    [Table("WirelessInfo")]
    public class WirelessInfo
    {
        /// <summary>
        /// The serial string is the key, so two sensors cannot share a serial.
        /// </summary>
        [PrimaryKey]
        public string Seriale { get; set; }

        /// <summary>
        /// Inserting a WirelessInfo whose Etichetta is null fails at the database.
        /// </summary>
        [NotNull]
        public string Etichetta { get; set; }
    }
}
