/*
 * Hosts a ListBox that shows selectable items and keeps each item's IsSelected flag in step with
 * mouse selection. LoadData stores the full sequence and shows it. Where filters that full
 * sequence, while Sort reorders whatever is currently shown, so sorting after a filter keeps the
 * filter. List rebinds go through UpdateList, which raises the started callback and runs the
 * change. On the UI dispatcher it then rebinds the ListBox and raises the completed callback
 * followed by an optional follow-up. Filtering, sorting and large select-all runs happen on a
 * worker task, and errors in these paths are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using CommonRegister.Helpers;
using TS.Foundation.Data;

namespace CommonRegister.Views
{
    /// <summary>
    /// TSListBoxView.xaml 的交互逻辑
    /// </summary>
    public partial class TSListBoxView : UserControl
    {
        /// <summary>
        /// Full sequence from the last LoadData; Where always filters from this, not from the
        /// current view.
        /// </summary>
        private IEnumerable<ISelectableItem> _orignalItems;
        /// <summary>
        /// Sequence bound to the ListBox; after Where or Sort it is a deferred LINQ query,
        /// re-evaluated each time it is enumerated.
        /// </summary>
        private IEnumerable<ISelectableItem> _showItems;
        /// <summary>
        /// True between a preview mouse press and its release, or until the pointer leaves the
        /// control; it gates selection syncing.
        /// </summary>
        private bool isMouseDown;

        /// <summary>
        /// Item count at or above which SelectAll runs on a task with a rebind; with the default,
        /// 500 items are flagged directly and 20000 go to a task.
        /// </summary>
        public int PropertyMaxCountOnUI { get; set; } = 10000;

        public TSListBoxView()
        {
            InitializeComponent();

            Unloaded += TSListBoxView_Unloaded;
        }

        #region properties

        public IEnumerable<ISelectableItem> ShowItems { get { return _showItems; } }

        public Action ActionUpdateListStarted { get; set; }

        public Action ActionUpdateListCompleted { get; set; }

        public Action ActionSearchCompleted { get; set; }

        public Action ActionSortCompleted { get; set; }

        public Action<bool?> ActionItemsSelectionChanged { get; set; }

        public IEnumerable<ISelectableItem> SelectedItems
        {
            get
            {
                // Requires LoadData to have run, because Where on a null _showItems throws.
                return _showItems.Where(x => x.IsSelected);
            }
        }

        #endregion

        /// <summary>
        /// Releases references to both sequences; data must be loaded again before the list is
        /// used.
        /// </summary>
        private void TSListBoxView_Unloaded(object sender, RoutedEventArgs e)
        {
            _orignalItems = null;
            _showItems = null;
        }

        private void ClearList()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                lb.ItemsSource = null;
            });
        }

        private void EndUpdateList(Action continueAct)
        {
            // Dispatcher.Invoke blocks the caller until the rebind and both callbacks have run on
            // the UI thread, so the callbacks see the new list bound.
            Application.Current.Dispatcher.Invoke(() =>
            {
                lb.ItemsSource = _showItems;

                ActionUpdateListCompleted?.Invoke();
                continueAct?.Invoke();
            });
        }

        /// <summary>
        /// When isUseThread is false, the whole update, including act, runs on the calling thread;
        /// otherwise it runs on a thread-pool task and the call returns at once.
        /// </summary>
        private void UpdateList(Action act = null, bool isClearFirst = true, bool isUseThread = false, Action continueAct = null)
        {
            if (isUseThread == true)
            {
                Task.Factory.StartNew(() =>
                {
                    InvokeUpdateList(act, continueAct);
                });
            }
            else
            {
                InvokeUpdateList(act, continueAct);
            }
        }

        /// <summary>
        /// If act throws, the exception is logged and EndUpdateList is skipped, so the ListBox
        /// keeps its old source and no completed callback fires.
        /// </summary>
        private void InvokeUpdateList(Action act, Action continueAct)
        {
            try
            {
                ActionUpdateListStarted?.Invoke();

                act?.Invoke();

                EndUpdateList(continueAct);
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("InvokeUpdateList exception", ex);
            }
        }

        private void SetAllIsSelected(bool isSelect)
        {
            try
            {
                if (_showItems != null)
                {
                    foreach (var item in _showItems)
                    {
                        item.IsSelected = isSelect;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("SetAllIsSelected exception", ex);
            }
        }

        /// <summary>
        /// Reports the selection as three states: false when nothing is selected or there is no
        /// data, null when some items are selected, and true when all are; 3 of 5 gives null, 5 of
        /// 5 gives true. Both counts enumerate the shown sequence, so a deferred query is evaluated
        /// twice.
        /// </summary>
        public void CheckSelected()
        {
            try
            {
                bool? allSelected = false;

                if (_showItems != null)
                {
                    int selectCount = _showItems.Where(x => x.IsSelected == true).Count();

                    if (selectCount > 0)
                    {
                        allSelected = null;

                        if (selectCount == _showItems.Count())
                        {
                            allSelected = true;
                        }
                    }
                }

                ActionItemsSelectionChanged?.Invoke(allSelected);
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("CheckSelected exception", ex);
            }
        }

        private void Lb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only mouse-driven changes are copied to the items, so selection changes raised
            // otherwise, such as when ItemsSource is replaced, leave the IsSelected flags
            // untouched.
            if (isMouseDown == true)
            {
                if (e.AddedItems != null)
                {
                    foreach (var item in e.AddedItems)
                    {
                        (item as ISelectableItem).IsSelected = true;
                    }
                }

                if (e.RemovedItems != null)
                {
                    foreach (var item in e.RemovedItems)
                    {
                        (item as ISelectableItem).IsSelected = false;
                    }
                }

                CheckSelected();
            }
        }

        private void Lb_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = true;
        }

        private void Lb_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = false;
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // The button may be released outside the control, where PreviewMouseUp would not reach
            // it, so leaving also ends the press.
            isMouseDown = false;
        }

        #region public functions

        public void SetStyels(Style listBoxStyle, Style listBoxItemContainerStyle, DataTemplate listBoxItemTemplate = null, DataTemplateSelector templateSelector = null)
        {
            // Runs synchronously on the caller's thread; the list is rebound afterwards so the new
            // styles apply.
            UpdateList(()=>
            {
                lb.Style = listBoxStyle;
                lb.ItemContainerStyle = listBoxItemContainerStyle;
                if(templateSelector!=null)
                {
                    // ItemTemplate is cleared because WPF ignores an ItemTemplateSelector while an
                    // ItemTemplate is set.
                    lb.ItemTemplate = null;
                    lb.ItemTemplateSelector = templateSelector;
                }
                else
                {
                    lb.ItemTemplate = listBoxItemTemplate;
                    lb.ItemTemplateSelector = null;
                }
            });
        }

        public void LoadData(IEnumerable<ISelectableItem> attachmentItems)
        {
            _orignalItems = attachmentItems;

            UpdateList(() =>
            {
                _showItems = attachmentItems;
            });
        }

        public void SelectAll(bool isSelect)
        {
            // Count() enumerates the shown sequence; a null list counts as 0 and takes the direct
            // path, where SetAllIsSelected does nothing.
            if ((_showItems?.Count() ?? 0) < PropertyMaxCountOnUI)
            {
                SetAllIsSelected(isSelect);
            }
            else
            {
                // Large lists are changed on a task with a rebind, so listeners get the started
                // and completed callbacks around the change.
                UpdateList(() =>
                {
                    SetAllIsSelected(isSelect);
                }, true, true);
            }
        }

        public void Sort<TKey>(Func<ISelectableItem, TKey> keySelector, ListSortDirection direction)
        {
            UpdateList(() =>
             {
                 IOrderedEnumerable<ISelectableItem> sorted = null;
                 if (direction == ListSortDirection.Ascending)
                 {
                     // OrderBy is lazy and stable: the key selector runs when the ListBox
                     // enumerates the result, and items with equal keys keep their current order.
                     sorted = _showItems.OrderBy(x => keySelector(x));
                 }
                 else
                 {
                     sorted = _showItems.OrderByDescending(x => keySelector(x));
                 }

                 // Ordering _showItems rather than the original data keeps any active filter;
                 // ActionSortCompleted runs on the UI thread after the rebind.
                 _showItems = sorted;
             }, false, true, ActionSortCompleted);
        }

        public void Where(Func<ISelectableItem, bool> predicate)
        {
            UpdateList(() =>
            {
                // Filtering starts from the full data, so each search replaces the previous one
                // rather than narrowing it, and any earlier sort is dropped.
                _showItems = _orignalItems.Where(x => predicate(x));
            }, true, true, ActionSearchCompleted);
        }

        public void ScrollToFirst()
        {
            ScrollItem(true);
        }

        public void ScrollToLast()
        {
            ScrollItem(false);
        }

        public void ScrollToFirstItem(Func<ISelectableItem, bool> predicate)
        {
            try
            {
                // With no match the scroll position is unchanged; a null list or a throwing
                // predicate is caught and logged.
                var item = _showItems.FirstOrDefault(x => predicate(x));

                if (item != null)
                {
                    lb.ScrollIntoView(item);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("ScrollToFirstItem exception", ex);
            }
        }

        private void ScrollItem(bool isFirst)
        {
            try
            {
                if (_showItems != null)
                {
                    ISelectableItem item = null;

                    if (isFirst == true)
                    {
                        // First and Last throw on an empty list; the catch logs it and the scroll
                        // position is unchanged.
                        item = _showItems.First();
                    }
                    else
                    {
                        item = _showItems.Last();
                    }

                    if (item != null)
                    {
                        lb.ScrollIntoView(item);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("ScrollItem exception", ex);
            }
        }

        #endregion
    }
}
