/*
 * Generic asynchronous store for items of type T keyed by a string id. Add, update and delete
 * report success as a bool, and listing can force a refresh.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DrPrescription.Services
{
    public interface IDataStore<T>
    {
        Task<bool> AddItemAsync(T item);
        Task<bool> UpdateItemAsync(T item);
        Task<bool> DeleteItemAsync(string id);
        Task<T> GetItemAsync(string id);
        Task<IEnumerable<T>> GetItemsAsync(bool forceRefresh = false);
    }
}
