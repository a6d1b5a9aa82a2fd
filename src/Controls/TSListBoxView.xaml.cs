/*
 * Wraps a ListBox named lb that shows ISelectableItem objects and keeps their selection in each
 * item's IsSelected flag. LoadData stores one sequence as both the original and the shown items.
 * Where filters the original items into a new shown sequence, and Sort reorders the shown items.
 * Every such change goes through UpdateList, which runs the change directly or after earlier
 * queued ones. EndUpdateList then gives the shown sequence to the ListBox on the UI thread and
 * runs the completion callbacks. Mouse-driven ListBox selection is copied into the items, and
 * CheckSelected reports an all, some or none state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CYSAREX.Common.Helper;
using TS.Foundation.Data;

namespace CYSAREX.ControlLib.Controls
{
    /// <summary>
    /// TSListBoxView.xaml 的交互逻辑
    /// </summary>
    public partial class TSListBoxView : UserControl
    {
        /// <summary>
        /// Sets the item count at which SelectAll stops running inline and queues the work through
        /// UpdateList instead. The test is strictly less than, so with the default, 9999 items are
        /// handled inline and 10000 are queued.
        /// </summary>
        public int PropertyMaxCountOnUI { get; set; } = 10000;
        
        /// <summary>
        /// Holds the full sequence from LoadData, which Where always filters from. A new filter
        /// therefore replaces the earlier one and drops any earlier sort.
        /// </summary>
        private IEnumerable<ISelectableItem> _originalItems;
        /// <summary>
        /// Holds the sequence the ListBox shows. It is built with deferred LINQ, so filters and key
        /// selectors run again each time it is enumerated: by the ListBox, by Count, or by
        /// SelectedItems.
        /// </summary>
        private IEnumerable<ISelectableItem> _showItems;
        /// <summary>
        /// Last queued worker update; each new one runs after it, so updates apply in call order.
        /// </summary>
        private Task _updateTask = Task.FromResult(0);
        
        public TSListBoxView()
        {
            InitializeComponent();
            // Unloading drops both item sequences. SizeChanged gives the control a chance to find
            // the ScrollViewer after the ListBox has been laid out and its template has produced
            // one.
            this.Unloaded += TSListBoxView_Unloaded;
            lb.SizeChanged += Lb_SizeChanged;
        }
        
        public IEnumerable<ISelectableItem> ShowItems
        {
            get { return _showItems; }
        }

        #region 1.数据控制回调
        /// <summary>
        /// The started callback is invoked through the dispatcher. The completed callback, and the
        /// search and sort callbacks passed as continueAct, run inside EndUpdateList on the UI
        /// thread. ActionItemsSelectionChanged runs on whatever thread called CheckSelected.
        /// </summary>
        public Action ActionUpdateListStarted { get; set; }
        public Action ActionUpdateListCompleted { get; set; }
        public Action ActionSearchCompleted { get; set; }
        public Action ActionSortCompleted { get; set; }
        public Action<bool?> ActionItemsSelectionChanged { get; set; }

        /// <summary>
        /// Is evaluated lazily, so each enumeration rescans the current shown items.
        /// </summary>
        public IEnumerable<ISelectableItem> SelectedItems
        {
            get { return _showItems.Where(x => x.IsSelected); }
        }
        #endregion

        #region 2.系统事件响应
        /// <summary>
        /// Releases both sequences. Sort, Where and SelectAll then have nothing to work on until
        /// LoadData is called again.
        /// </summary>
        void TSListBoxView_Unloaded(object sender, RoutedEventArgs e)
        {
            _originalItems = null;
            _showItems = null;
        }

        /// <summary>
        /// Only searches the visual tree while the cache is empty, so later resizes cost nothing.
        /// </summary>
        void Lb_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            GetScrollViewer();
        }
        #endregion

        #region 3.数据控制

        private void ClearList()
        {
            Application.Current.Dispatcher.Invoke(
                () =>
                {
                    lb.ItemsSource = null;
                });
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so a worker that calls this waits until the ListBox
        /// has been rebound. The next queued update therefore starts only after this one is shown.
        /// Setting ItemsSource is what makes a deferred Where or OrderBy actually run, and it runs
        /// on the UI thread.
        /// </summary>
        private void EndUpdateList(Action continueAct)
        {
            Application.Current.Dispatcher.Invoke(
                () =>
                {
                    lb.ItemsSource = _showItems;
                    if (this.ActionUpdateListCompleted != null)
                    {
                        this.ActionUpdateListCompleted();
                    }
                    if (continueAct != null)
                    {
                        continueAct();
                    }
                });
        }

        /// <summary>
        /// With isUseThread the work is chained onto _updateTask, and the call returns before it
        /// runs. Otherwise the work runs at once on the caller's thread, without waiting for queued
        /// work to finish.
        /// </summary>
        private void UpdateList(Action act = null, bool isClearFirst = true, bool isUseThread = false, Action continueAct = null)
        {
            if (isUseThread)
            {
                _updateTask = _updateTask.ContinueWith(tmpTask =>
                    {
                        LogHelper.WriteLog("TSListBoxView.InvokeUpdateList() in Thread.");
                        InvokeUpdateList(act, continueAct);
                    });
            }
            else
            {
                InvokeUpdateList(act, continueAct);
            }
        }

        /// <summary>
        /// The started callback runs on the UI thread. Exceptions from it or the action are logged
        /// and swallowed, so EndUpdateList and the completion callbacks are skipped when the action
        /// fails.
        /// </summary>
        private void InvokeUpdateList(Action act, Action continueAct)
        {
            try
            {
                LogHelper.WriteTime("TSListBoxView.InvokeUpdateList() Started.");
                if (this.ActionUpdateListStarted != null)
                {
                    Application.Current.Dispatcher.Invoke(this.ActionUpdateListStarted);
                }
                if (act != null)
                {
                    act();
                }
                EndUpdateList(continueAct);
                LogHelper.WriteTime("TSListBoxView.InvokeUpdateList() Ended.");
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("InvokeUpdateList exception", ex);
            }
        }

        /// <summary>
        /// Walks the shown items, so items hidden by the current filter keep their state. No
        /// selection-changed callback is raised from here.
        /// </summary>
        private void SetAllIsSelected(bool isSelect)
        {
            try
            {
                LogHelper.WriteTime("TSListBoxView.SetAllIsSelected() Started.");
                if (this._showItems != null)
                {
                    foreach (ISelectableItem item in this._showItems)
                    {
                        item.IsSelected = isSelect;
                    }
                }
                LogHelper.WriteTime("TSListBoxView.SetAllIsSelected() Ended.");
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("SetAllIsSelected exception", ex);
            }
        }

        /// <summary>
        /// Reports true when every shown item is selected and null when only some are. It reports
        /// false when none are, when the list is empty, or when there is no list. For example, 3 of
        /// 5 selected gives null, and 5 of 5 gives true.
        /// </summary>
        public void CheckSelected()
        {
            try
            {
                LogHelper.WriteTime("TSListBoxView.CheckSelected() Started.");
                bool? result = false;
                if (this._showItems != null)
                {
                    var count = this._showItems.Count(x => x.IsSelected);
                    if (count > 0)
                    {
                        result = null;
                        if (count == this._showItems.Count())
                        {
                            result = true;
                        }
                    }
                }
                if (this.ActionItemsSelectionChanged != null)
                {
                    this.ActionItemsSelectionChanged(result);
                }
                LogHelper.WriteTime("TSListBoxView.CheckSelected() Ended.");
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("CheckSelected exception", ex);
            }
        }
        #endregion

        #region 4鼠标事件响应

        #region 4.1响应Ctrl和Shift选择条目

        /// <summary>
        /// Is set by a mouse press and cleared by the first SelectionChanged after it, by mouse up,
        /// or by leaving the control. Only selection changes that follow a press reach the items.
        /// Changes the ListBox makes on its own, such as when ItemsSource is replaced, leave
        /// IsSelected untouched.
        /// </summary>
        bool isMouseDown;

        void Lb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            lock (this)
            {
                if (isMouseDown)
                {///执行ListBox.SelectionChanged业务处理
                    // Assigns rather than toggles, so items selected by SelectAll stay selected
                    // when a click adds them, and Ctrl and Shift clicks match the model.
                    SetSelected(e.AddedItems, true);
                    SetSelected(e.RemovedItems, false);
                    isMouseDown = false;
                    CheckSelected();
                }
            }
        }

        /// <summary>
        /// Entries that are not ISelectableItem are skipped. A null list does nothing.
        /// </summary>
        void SetSelected(IList items, bool isSelected)
        {
            if (items != null)
            {
                foreach (var item in items)
                {
                    ISelectableItem select = item as ISelectableItem;
                    if (select != null)
                    {
                        select.IsSelected = isSelected;
                    }
                }
            }
        }

        void Lb_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            lock (this)
            {
                isMouseDown = true;
            }
        }

        void Lb_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            isMouseDown = false;
        }

        private void UserControl_MouseLeave(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
        }
        #endregion
        #endregion

        #region 6.外部调用

        /// <summary>
        /// Runs synchronously through UpdateList, so the ListBox is rebound and
        /// ActionUpdateListCompleted fires once the styles are applied.
        /// </summary>
        public void SetStyels(Style listBoxStyle, Style listBoxItemContainerStyle,
            DataTemplate listBoxItemTemplate = null, DataTemplateSelector templateSelector = null)
        {
            LogHelper.WriteLog(string.Format("TSListBoxView.SetStyles:listBoxStyle={0},listBoxItemContainerStyle={1},listBoxItemTemplate={2},templateSelector={3}",
                listBoxStyle, listBoxItemContainerStyle, listBoxItemTemplate, templateSelector));
            this.UpdateList(() =>
                {
                    LogHelper.WriteTime("TSListBoxView.SetStyels() Started.");
                    this.lb.Style = listBoxStyle;
                    this.lb.ItemContainerStyle = listBoxItemContainerStyle;
                    // WPF ignores ItemTemplateSelector while ItemTemplate is set, so the template
                    // is cleared whenever a selector is given.
                    if (templateSelector != null)
                    {
                        this.lb.ItemTemplate = null;
                        this.lb.ItemTemplateSelector = templateSelector;
                    }
                    else
                    {
                        this.lb.ItemTemplate = listBoxItemTemplate;
                        this.lb.ItemTemplateSelector = null;
                    }
                    // A new style can bring a new template and so a different ScrollViewer.
                    // Clearing the cache makes the next SizeChanged or scroll call search again.
                    this._scrollViewer = null;
                    LogHelper.WriteTime("TSListBoxView.SetStyels() Ended.");
                });
        }

        System.Windows.Controls.ScrollViewer _scrollViewer;

        /// <summary>
        /// Searches depth first in child order and returns the first ScrollViewer found, or null
        /// when there is none. There is none, for example, before the template has produced any
        /// children.
        /// </summary>
        private System.Windows.Controls.ScrollViewer GetChildScrollViewer(DependencyObject parent)
        {
            int count = System.Windows.Media.VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                var tmpChild = System.Windows.Media.VisualTreeHelper.GetChild(parent, i);
                var tmpScrollViewer = tmpChild as System.Windows.Controls.ScrollViewer;
                if (tmpScrollViewer != null)
                {
                    return tmpScrollViewer;
                }
                else
                {
                    System.Windows.Controls.ScrollViewer result = GetChildScrollViewer(tmpChild);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        public void LoadData(IEnumerable<ISelectableItem> attachmentItems)
        {
            // Enumerates the input once just to log its count. A null input logs 0.
            var count = attachmentItems == null ? 0 : attachmentItems.Count();
            LogHelper.WriteLog(string.Format("TSListBoxView.LoadData(),Items Count={0}", count));
            this.UpdateList(() =>
                {
                    LogHelper.WriteTime("TSListBoxView.LoadData() Started.");
                    _originalItems = attachmentItems;
                    _showItems = attachmentItems;
                    LogHelper.WriteTime("TSListBoxView.LoadData() Ended.");
                });
        }

        public void SelectAll(bool isSelect)
        {
            LogHelper.WriteLog(string.Format("TSListBoxView.SelectAll({0})", isSelect));
            // Counts the shown items, so a filtered view of 50 out of 20000 still runs inline.
            if (_showItems.Count() < this.PropertyMaxCountOnUI)
            {
                SetAllIsSelected(isSelect);
            }
            else
            {
                this.UpdateList(() =>
                    {
                        SetAllIsSelected(isSelect);
                    }, isUseThread: true);
            }
        }

        /// <summary>
        /// The shown sequence is reordered as it stands, so a sort after Where keeps the filter.
        /// Because OrderBy is deferred, keySelector runs when the ListBox enumerates the result,
        /// not on the worker.
        /// </summary>
        public void Sort<TKey>(Func<ISelectableItem, TKey> keySelector, ListSortDirection direction)
        {
            LogHelper.WriteLog(string.Format("TSListBoxView.Sort({0})", direction));
            this.UpdateList(() =>
                {
                    LogHelper.WriteTime("TSListBoxView.Sort() Started.");
                    if (direction == ListSortDirection.Ascending)
                    {
                        _showItems = _showItems.OrderBy(keySelector);
                    }
                    else
                    {
                        _showItems = _showItems.OrderByDescending(keySelector);
                    }
                    LogHelper.WriteTime("TSListBoxView.Sort() Ended.");
                }, isClearFirst: false, isUseThread: true, continueAct: this.ActionSortCompleted);
        }

        public void Where(Func<ISelectableItem, bool> predicate)
        {
            LogHelper.WriteLog("TSListBoxView.Where() ");
            this.UpdateList(() =>
                {
                    LogHelper.WriteTime("TSListBoxView.Where() Started.");
                    // Starts from the original items, so successive calls do not narrow each
                    // other. The predicate runs lazily, on the UI thread, when the ListBox
                    // enumerates the result.
                    _showItems = _originalItems.Where(predicate);
                    LogHelper.WriteTime("TSListBoxView.Where() Ended.");
                }, isUseThread: true, continueAct: this.ActionSearchCompleted);
        }

        private void GetScrollViewer()
        {
            if (this._scrollViewer == null)
            {
                this._scrollViewer = this.GetChildScrollViewer(lb);
            }
        }

        /// <summary>
        /// Falls back to bringing the first shown item into view when no ScrollViewer can be found.
        /// </summary>
        public void ScrollToFirst()
        {
            LogHelper.WriteTime("TSListBoxView.ScrollToFirst() Started.");
            GetScrollViewer();
            if (this._scrollViewer != null)
            {
                _scrollViewer.ScrollToHome();
            }
            else
            {
                ScrollItem(true);
            }
            LogHelper.WriteTime("TSListBoxView.ScrollToFirst() Ended.");
        }

        public void ScrollToLast()
        {
            LogHelper.WriteTime("TSListBoxView.ScrollToLast() Started.");

            GetScrollViewer();
            if (this._scrollViewer != null)
            {
                _scrollViewer.ScrollToBottom();
            }
            else
            {
                this.ScrollItem(false);
            }

            LogHelper.WriteTime("TSListBoxView.ScrollToLast() Ended.");
        }

        public void ScrollIntoView(ISelectableItem item)
        {
            this.lb.ScrollIntoView(item);
        }

        /// <summary>
        /// Stops at the first match. With no match nothing scrolls. An exception, such as one from
        /// the predicate, is logged and swallowed.
        /// </summary>
        public void ScrollToFirstItem(Func<ISelectableItem, bool> predicate)
        {
            LogHelper.WriteTime("TSListBoxView.ScrollToFirstItem() Started.");
            try
            {
                var item = this._showItems.FirstOrDefault(x => predicate.Invoke(x));
                if (item != null)
                {
                    this.ScrollIntoView(item);
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("ScrollToFirstItem exception", ex);
            }
            LogHelper.WriteTime("TSListBoxView.ScrollToFirstItem() Ended.");
        }

        /// <summary>
        /// On an empty list, First or Last throws. The exception is logged and no scrolling
        /// happens.
        /// </summary>
        private void ScrollItem(bool isFirst)
        {
            try
            {
                LogHelper.WriteErrorLog("ScrollItem Error:_ScrollViewer ==null.");
                if (this._showItems != null)
                {
                    ISelectableItem item = null;
                    if (isFirst)
                    {
                        item = this._showItems.First();
                    }
                    else
                    {
                        item = this._showItems.Last();
                    }
                    if (item != null)
                    {
                        this.ScrollIntoView(item);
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
