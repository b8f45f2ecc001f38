/*
 * Wraps List<T> with collection and property change events that only Clear and
 * NotifyCollectionReset raise; items added or removed through the inherited List methods notify no
 * one until NotifyCollectionReset is called. Each notification goes straight to handlers, or, when
 * ForceNotifyOnMainThread is true, is queued onto the main thread with
 * MainThread.BeginInvokeOnMainThread, so handlers then run later, possibly after further list
 * changes.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CarScannerMaui.Common
{
    public class FastObservableCollection<T> : List<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
        #region НАБЛЮДАЕМАЯ КОЛЛЕКЦИЯ
        //--------------- CollectionChanged события, C PropertyChanged ----------------------------
        public event NotifyCollectionChangedEventHandler? CollectionChanged;

        public event PropertyChangedEventHandler? PropertyChanged;
        //----------------------------------------------------------------------------------------

        // После очистки collection --> выслать событие CollectionChanged
        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void Clear()
        {
            // вызвать реализацию базового класса
            base.Clear();

            // One Reset event tells bound views to reread the whole list, since any number of
            // items went at once.
            OnCollectionChanged(new(NotifyCollectionChangedAction.Reset));
            RaisePropertyChanged("Count");
            // Count and Item[] are the names bindings watch for size and indexer changes.
            RaisePropertyChanged("Item[]");
        }

        // ВЕРСИЯ С ГАРАНТИРОВАННОЙ ПЕРЕДАЧЕЙ В UI-ПОТОК (ТОЛЬКО ДЛЯ ИЗМЕНЕНИЯ UI ЭЛЕМЕНТА)
        private bool _forceNotifyOnMainThread = false;
        /// <summary>
        /// Write-only switch read on each notification, so it can be changed between events.
        /// </summary>
        public bool ForceNotifyOnMainThread { set => _forceNotifyOnMainThread = value; }

        // РАСШИРЕННАЯ/СТАНДАРТНАЯ БАЗОВАЯ ФУНКЦИЯ ДЛЯ PropertyChanged
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RaisePropertyChanged(string propertyName)
        {
            if (this._forceNotifyOnMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PropertyChanged?.Invoke(this, new(propertyName));
                });
            }
            else
            {
                this.PropertyChanged?.Invoke(this, new(propertyName));
            }
        }

        // NotifyCollectionChanged: Параметр всегда NotifyCollectionChangedAction.Reset
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NotifyCollectionReset()
        {
            // Создать правильное событие сброса всех ItemsSource
            NotifyCollectionChangedEventArgs args = new(NotifyCollectionChangedAction.Reset);
            // Unlike Clear, this raises no Count or Item[] property change.
            this.OnCollectionChanged(args);
        }

        // OnCollectionChanged: все изменения могут быть используемы с помощью NotifyCollectionChangedEventArgs
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCollectionChanged(NotifyCollectionChangedEventArgs? args)
        {
            ArgumentNullException.ThrowIfNull(args);

            #region вызов подписчиков
            if (this._forceNotifyOnMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The event's handlers are read when the queued action runs, not when it was
                    // posted.
                    this.CollectionChanged?.Invoke(this, args);
                });
            }
            else
            {
                this.CollectionChanged?.Invoke(this, args);
            }
            #endregion
        }
        #endregion
    }
}
