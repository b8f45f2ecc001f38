/*
 * A bindable test entry with a name, a cycle and available/complete flags. Each setter raises
 * PropertyChanged through PeriodicTask.Run, even when the value is unchanged. Available and
 * Complete also raise a change for Style so that bindings read it again. The constructor sets the
 * name field directly, so creating an entry raises no event.
 */
using System.ComponentModel;
using System.Net.Http.Headers;

namespace CarScannerMaui.OBD2.PIDS
{
    public partial class ECUTest : INotifyPropertyChanged
    {

        bool _available = false;
        bool _complete = false;
        string name;
        TestPidCycle cycle;

        public bool Available
        {
            get => _available;
            set
            {
                _available = value;
                OnPropertyChanged(nameof(Available));
                OnPropertyChanged(nameof(Style));
            }
        }
        public bool Complete
        {
            get => _complete;
            set
            {
                _complete = value;
                OnPropertyChanged(nameof(Complete));
                OnPropertyChanged(nameof(Style));
            }
        }

        /// <summary>
        /// Raising the event through PeriodicTask.Run means handlers are not called synchronously
        /// from inside the setter.
        /// </summary>
        protected void OnPropertyChanged(string propertyName) =>
            PeriodicTask.Run(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)), CancellationToken.None);


        public string Name
        {
            get => name;
            set
            {
                name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public TestPidCycle Cycle
        {
            get => cycle;
            set
            {
                cycle = value;
                OnPropertyChanged(nameof(Cycle));
            }
        }

        public ECUTest(string Name)
        {
            name = Name;
        }



        public event PropertyChangedEventHandler PropertyChanged;
    }
}
