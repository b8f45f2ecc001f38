namespace CarScannerMaui.ViewModels
{
    using MsgBox = CommunityToolkit.Maui.Alerts.Toast;
    using System.Buffers;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using CarScannerMaui.OBD2;
    using CarScannerMaui.OBD2.PIDS;
    using CarScannerMaui.Services;

    public partial class LiveDataBaseModel : INotifyPropertyChanged, IDisposable
    {
        #region PropertyChangedEventArg
        protected static PropertyChangedEventArgs PCEA_Name = new PropertyChangedEventArgs(nameof(Name));
        protected static PropertyChangedEventArgs PCEA_TextValue = new PropertyChangedEventArgs(nameof(TextValue));
        protected static PropertyChangedEventArgs PCEA_FloatValue = new PropertyChangedEventArgs(nameof(FloatValue));
        protected static PropertyChangedEventArgs PCEA_IsFloatPID = new PropertyChangedEventArgs(nameof(IsFloatPID));
        protected static PropertyChangedEventArgs PCEA_Units = new PropertyChangedEventArgs(nameof(Units));
        protected static PropertyChangedEventArgs PCEA_TextValueWithUnits = new PropertyChangedEventArgs(nameof(TextValueWithUnits));
        protected static PropertyChangedEventArgs PCEA_Ping = new PropertyChangedEventArgs(nameof(Ping));
        protected static PropertyChangedEventArgs PCEA_LastReadTime = new PropertyChangedEventArgs(nameof(LastReadTime));
        #endregion

        protected static string hideValueString;

        private PropertyChangedEventHandler _propertyChanged;
        private TimeSpan _lastReadTime;
        private IPID _selectedPID;
        private int _DoubleFormatIdx;
        private double _FloatValue;
        private bool _HideValueFlag;
        private string _TextValue;
        private string _Units;
        private UnitsHelper.Units CustomUnit;
        private long _Ping;
        private bool _IsSelected;

        #region PropertyChanged, Notify and SetProperty

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyPropertyChanged(string propertyName, bool forceMainThread = false)
        {
            if (forceMainThread && !MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() => _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName)));
                return;
            }

            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NotifyPropertyChanged(PropertyChangedEventArgs propertyArgs, bool forceMainThread = false)
        {
            if (forceMainThread && !MainThread.IsMainThread)
            {
                MainThread.BeginInvokeOnMainThread(() => _propertyChanged?.Invoke(this, propertyArgs));
                return;
            }

            _propertyChanged?.Invoke(this, propertyArgs);
        }

        #endregion

        #region IDisposable implementation

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Dispose()
        {
            Unsubscribe();
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                var wasEmpty = _propertyChanged is null;
                _propertyChanged += value;
                if (wasEmpty)
                {
                    Subscribe();
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                _propertyChanged -= value;
                if (_propertyChanged is null)
                {
                    Unsubscribe();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReloadSelectedPID()
        {
            var wasSubscribed = isSubscribed;
            _selectedPID = _selectedPID.Update(_propertyChanged, Unsubscribe, Subscribe);
            if (wasSubscribed) _selectedPID?.Subscribe();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DisposeFromPID()
        {
            Dispose();
        }

        public virtual IPID SelectedPID
        {
            get => _selectedPID;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _selectedPID = value.Update(SelectedPID, ReloadSelectedPID);
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Unsubscribe()
        {
            if (isSubscribed is false) return;
            isSubscribed = false;
            _selectedPID?.Unsubscribe();
            if (_selectedPID is IPIDFloatValue fpid) fpid.FloatValueChanged -= OnPIDValueChanged;
            if (_selectedPID is PIDWithStringValue spid) spid.StringValueChanged -= OnPIDValueChanged;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Subscribe()
        {
            if (isSubscribed || SelectedPID == null) return;
            isSubscribed = true;
            _selectedPID?.Subscribe();
            if (_selectedPID is IPIDFloatValue fpid) fpid.FloatValueChanged += OnPIDValueChanged;
            if (_selectedPID is PIDWithStringValue spid) spid.StringValueChanged += OnPIDValueChanged;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPIDPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged(e);
        }

        public virtual string Name => _selectedPID?.Name ?? string.Empty;

        public virtual string ShortName => _selectedPID?.ShortName ?? string.Empty;

        public virtual string TextValueWithUnits
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => string.IsNullOrWhiteSpace(Units) ? TextValue : TextValue + ' ' + Units;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPIDValueChanged(object sender, PID e)
        {
            var units = (SelectedPID as IPIDWithUnits)?.Units ?? Units;

            if (e is PIDWithStringValue spid)
            {
                if (LiveDataSetting.Current.AppendUnits && IsFloatPID)
                {
                    SetRealTextValue(spid.StringValue + ' ' + units);
                }
                else
                {
                    SetRealTextValue(spid.StringValue);
                }
                CalculatePIDWithStringValue(spid);

                NotifyPropertyChanged(LiveDataSetting.Current.AppendUnits ? PCEA_TextValueWithUnits : PCEA_TextValue);
                NotifyPropertyChanged(PCEA_IsFloatPID);
                NotifyPropertyChanged(PCEA_LastReadTime);

                return;
            }

            if (e is IPIDFloatValue fpid)
            {
                if (LiveDataSetting.Current.AppendUnits)
                {
                    SetRealTextValue(fpid.FloatValue.Value.ToString(DoubleFormat) + ' ' + units);
                }
                else
                {
                    SetRealTextValue(fpid.FloatValue.Value.ToString(DoubleFormat));
                }
                CalculateFloatPid(fpid);

                NotifyPropertyChanged(PCEA_LastReadTime);

                return;
            }

            NotifyPropertyChanged(PCEA_LastReadTime);
        }

        #region StatusPids and specific values into TextValue

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalculateFuelSystemStatusPid(PID0103_FuelSystemStatus fssPID)
        {
            if (PidCode == "0103")
            {
                switch (fssPID.B1Status.Value)
                {
                    case FuelSystemStatusValue.ClosedLoopUsingSingleO2Sensor:
                        TextValue = "Closed Loop Sensor 1";
                        break;
                    case FuelSystemStatusValue.ClosedLoopUsingAtLeastOneO2Sensor:
                        TextValue = "Closed Loop Sensor 1";
                        break;
                    case FuelSystemStatusValue.OpenLoop:
                        TextValue = "Open Loop";
                        break;
                    case FuelSystemStatusValue.OpenLoopDueToDriveConditions:
                        TextValue = "Open Loop Drive";
                        break;
                    case FuelSystemStatusValue.ClosedLoopUsingAtLeastOneO2SensorWithFaultyFeedback:
                        TextValue = "Faulty Closed Loop";
                        break;
                    default:
                        TextValue = "Unknown";
                        break;
                }
            }
            else
            {
                switch (fssPID.B2Status.Value)
                {
                    case FuelSystemStatusValue.ClosedLoopUsingSingleO2Sensor:
                        TextValue = "Closed Loop Sensor 2";
                        break;
                    case FuelSystemStatusValue.ClosedLoopUsingAtLeastOneO2Sensor:
                        TextValue = "Closed Loop Sensor 2";
                        break;
                    case FuelSystemStatusValue.OpenLoop:
                        TextValue = "Open Loop";
                        break;
                    case FuelSystemStatusValue.OpenLoopDueToDriveConditions:
                        TextValue = "Open Loop Drive";
                        break;
                    case FuelSystemStatusValue.ClosedLoopUsingAtLeastOneO2SensorWithFaultyFeedback:
                        TextValue = "Faulty Closed Loop";
                        break;
                    default:
                        TextValue = "Unknown";
                        break;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalculateStatusPid(PID_Status statusPid)
        {
            string value;
            var MilHelper = statusPid.CheckEngineLampValue.Value.HasFlag(CheckEngineLampValue.MilState);
            var DtcCount = statusPid.CheckEngineLampValue.Value.GetHashCode() & 0x7F;
            if (MilHelper)
            {
                if (DtcCount < 1) value = "MIL\nMALFUNCTION";
                else value = string.Concat("MIL\nMALFUNCTION\n", DtcCount);
            }
            else
            {
                if (DtcCount < 1) value = "OFF";
                else value = string.Concat("STORED\n", DtcCount);
            }

            TextValue = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalculatePIDWithStringValue(PIDWithStringValue spid)
        {
            switch (PidCode)
            {
                case "0103":
                    CalculateFuelSystemStatusPid((PID0103_FuelSystemStatus)spid);
                    return;
                case "0101":
                    CalculateStatusPid((PID_Status)spid);
                    return;
                case "0120":
                    TextValue = spid.IsSupported ? (spid as PID0120_PIDsSupported).StringValue : "NO DATA";
                    return;

                default: break;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CalculateFloatPid(IPIDFloatValue fpid)
        {
            switch (PidCode)
            {
                case "310A":
                    TextValue = !fpid.IsSupported || fpid.FloatValue.Value == 0 ? "NO\nFUEL" : ((int)fpid.FloatValue.Value).ToString(DoubleFormat);
                    return;
                case "3128":
                    TextValue = !fpid.IsSupported || fpid.FloatValue.Value < 25 ? "NO\nFUEL" : ((int)fpid.FloatValue.Value).ToString(DoubleFormat);
                    return;
                case "3543":
                    {
                        var keventValue = fpid.FloatValue.Value;
                        TextValue = $"{(keventValue > 0 ? "Avaliable" : "0 %")}\n{keventValue:F1} V";
                    }
                    return;
                case "0902":
                    TextValue = $"{LocalizationResourceManager.Current["Scanning"]}...\n{LocalizationResourceManager.Current["Requests"]}: {fpid.FloatValue.Value:F0}";
                    return;
                default: break;
            }

            TextValue = !fpid.IsSupported ? "NO\nDATA" : ToUserUnits(fpid.FloatValue.Value).ToString(DoubleFormat);
        }
        #endregion

        #region Public Members

        public virtual TimeSpan LastReadTime
        {
            get => _lastReadTime;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _lastReadTime = value;
                NotifyPropertyChanged(PCEA_LastReadTime);
            }
        }
        public virtual int DoubleFormatIdx
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_DoubleFormatIdx != value)
                {
                    _DoubleFormatIdx = value;
                }
            }
        }

        public string DoubleFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _DoubleFormatIdx switch
            {
                0 => "F0",
                1 => "F1",
                2 => "F2",
                3 => "F3",
                6 => "G3",
                _ => "None",
            };
        }
        public virtual double FloatValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_FloatValue != value)
                {
                    _FloatValue = value;
                    NotifyPropertyChanged(LiveDataSetting.Current.AppendUnits ? PCEA_TextValueWithUnits : PCEA_TextValue);
                }
            }
        }

        public bool HideValueFlag
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_HideValueFlag ^ value)
                {
                    _HideValueFlag = value;
                    if (_HideValueFlag)
                    {
                        NotifyPropertyChanged(PCEA_TextValue);
                    }
                    else
                    {
                        TextValue = null;
                    }
                }
            }
        }

        public virtual string TextValue
        {
            get => _HideValueFlag ? hideValueString : _TextValue;

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal set
            {
                SetRealTextValue(value);
                NotifyPropertyChanged(LiveDataSetting.Current.AppendUnits ? PCEA_TextValueWithUnits : PCEA_TextValue);
            }
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetTrialExpiredTextValue() => _TextValue = "- - -";

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetRealTextValue(string value)
        {
            if (_TextValue != value)
            {
                _TextValue = value;
            }
        }

        public bool IsFloatPID => _selectedPID is IPIDFloatValue or PIDWithStringValue;

        public bool IsAction => PidCode == "Action";

        public virtual string Units
        {
            get => _Units;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (SetProperty(ref _Units, value))
                {
                    if (PidCode == "Action")
                    {
                        _Units = "times";
                    }
                    else if (string.IsNullOrWhiteSpace(_Units))
                    {
                        _Units = "unit";
                    }

                    CustomUnit = UnitsHelper.GetUnits(_Units);
                    NotifyPropertyChanged(LiveDataSetting.Current.AppendUnits ? PCEA_TextValueWithUnits : PCEA_TextValue);
                }
            }
        }

        public long Ping { set => SetProperty(ref _Ping, value, PCEA_Ping); }
        public bool ShowPing { set => NotifyPropertyChanged(LiveDataSetting.Current.AppendUnits ? PCEA_TextValueWithUnits : PCEA_TextValue); }

        public ICommand Action { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static async void ExecuteAction(CustomPID cpid)
        {
            if (Navigation.RootView is not null && OBDConnectionManager.IsTransportLocked == false)
            {
                _ = Task.Run(async () =>
                {
                    try
                    {
                        await OBDConnectionManager.ScannerPage.RunOneRequestAsync(cpid.GetOBDRequest());
                    }
                    catch (Exception ex)
                    {
                        MainThread.BeginInvokeOnMainThread(() => App.Alert(ex.Message));
                    }
                });
#if DEBUG
                if (Debugger.IsAttached)
                {
                    cpid.ResponseReceived += Action_ResponseReceived;
                }
#endif
                return;
            }

            if (Navigation.InRoot is false)
            {
                var r = await Navigation.PopAsync(true) && Navigation.RootView is not null;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (r)
                    {
                        App.Alert("Done. Please, try again");
                        return;
                    }
                    App.Alert("Return to main page before sending Action requests");
                });
                return;
            }

            MainThread.BeginInvokeOnMainThread(() => App.Alert("No connection... navigate to connect-page, connect and then try again"));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Action_ResponseReceived(OBDRequest request, string data)
        {
            if (data.Length < 80)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    var debugValue = $" {nameof(LiveDataBaseModel)} ({request}) ";

                    MsgBox.Make(debugValue + data + debugValue, CommunityToolkit.Maui.Core.ToastDuration.Long, 14).Show();
                    request.DebugOutput();
                });
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetRequests(List<OBDRequest> requests, string addKey = null, string addValue = "")
        {

            if (PidCode == "0103")
            {
                requests.Add(new OBDRequest("01 0103", ShortName ?? string.Empty));
                return;
            }

            if (PidCode == "Action")
            {
                requests.Add(new OBDRequest("01 00", timeoutMs: 5000, repeat: 1));
                return;
            }

            if (SecondPidCode is null)
            {
                requests.Add(new OBDRequest((string.IsNullOrEmpty(PidCode) ? "11" : "01 ") + PidCode + (string.IsNullOrEmpty(addValue) ? string.Empty : (' ' + addValue)), ShortName ?? string.Empty));
            }
            else
            {
                requests.Add(new OBDRequest((string.IsNullOrEmpty(PidCode) ? "11" : "01 ") + PidCode + " 01", Name + '1'));
                requests.Add(new OBDRequest((string.IsNullOrEmpty(SecondPidCode) ? "11" : "22 ") + SecondPidCode, Name + '2'));
            }

        }

        public bool IsSelected { set => SetProperty(ref _IsSelected, value); }
        #endregion
    }


}
