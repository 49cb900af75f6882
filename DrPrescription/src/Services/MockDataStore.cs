/*
 * Stores Item objects in a plain list matched by Id; every method finishes at once and hands back
 * its result as an already completed task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DrPrescription.Models;

namespace DrPrescription.Services
{
    /// <summary>
    /// Keeps the items in memory, for as long as the app runs.
    /// </summary>
    public class MockDataStore : IDataStore<Item>
    {
        /// <summary>
        /// AddItemAsync does not check for an existing Id, so duplicates can be stored, and update,
        /// delete and get then act on the first match only.
        /// </summary>
        readonly List<Item> items = new List<Item>();

        public async Task<bool> AddItemAsync(Item item)
        {
            items.Add(item);

            return await Task.FromResult(true);
        }

        public async Task<bool> UpdateItemAsync(Item item)
        {
            var oldItem = items.Where((Item arg) => arg.Id == item.Id).FirstOrDefault();
            if (oldItem == null)
            {
                return await Task.FromResult(false);
            }

            items[items.IndexOf(oldItem)] = item;

            return await Task.FromResult(true);
        }

        public async Task<bool> DeleteItemAsync(string id)
        {
            var oldItem = items.Where((Item arg) => arg.Id == id).FirstOrDefault();

            // Gives false when no item has the id; Remove deletes that exact object.
            return await Task.FromResult(oldItem != null && items.Remove(oldItem));
        }

        public async Task<Item> GetItemAsync(string id)
        {
            return await Task.FromResult(items.FirstOrDefault(s => s.Id == id));
        }

        public async Task<IEnumerable<Item>> GetItemsAsync(bool forceRefresh = false)
        {
            // Hands back a new list, so adding to or removing from it leaves the store unchanged;
            // forceRefresh has no effect.
            return await Task.FromResult(items.ToList());
        }
    }
}
