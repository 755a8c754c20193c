/*
 * Observable collection that captures the synchronization context current at construction and runs
 * every insertion there, so items added from a background thread reach bound views on that
 * context's thread.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// 可在后台线程修改的可绑定集合：添加被送回创建它的线程（界面线程）执行
    /// </summary>
    public class ThreadSafeCollection<T> : ObservableCollection<T>
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        /// <summary>
        /// 依次添加多项
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            OnContext(() => base.InsertItem(index, item));
        }

        private void OnContext(System.Action change)
        {
            // Runs inline if no context was captured or the caller is already on it; otherwise
            // Send blocks the caller until the insert is done.
            if (_context == null || SynchronizationContext.Current == _context)
            {
                change();
                return;
            }
            _context.Send(_ => change(), null);
        }
    }
}
