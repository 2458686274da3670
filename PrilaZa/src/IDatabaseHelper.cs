/*
 * Contract for local avatar storage keyed by user id: add, update, fetch one or all, and a
 * synchronous delete that returns an int.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PrilaZa
{
    public interface IDatabaseHelper
    {
        Task AddAvatarAsync(AvatarInfo avatar);
        Task UpdateAvatarAsync(AvatarInfo avatar);
        Task<AvatarInfo> GetAsyncAvatarByIdUser(int idUser);
        Task<AvatarInfo> GetAvatarByIdUser(int idUser);
        int DeleteAvatarSync(int idUser);
        Task<IEnumerable<AvatarInfo>> GetAllAvatarsAsync();

    }
}
