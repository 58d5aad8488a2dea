/*
 * Mirrors a device's battery and internal supply readings into bindable properties.
 * RefreshBatteryInfo fetches the battery identity together with status and internal readings.
 * UpdateBatteryStatus is the per-poll call: once a battery has been seen it fetches only status
 * and internal readings, and while IsConnected is false it falls back to the full fetch. Replies
 * are copied field by field through three Copy overloads that skip null parts, so missing parts
 * leave earlier values in place. IsConnected records whether the last reply carried the battery
 * part.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Tordenia.Products.LoadBox;
using System;
using Zaldefen.Mvvm.ViewModel;
using Tordenia.Products.LoadBox.Model.Sys;
using ObveDex.Products.LoadBox.Model;

namespace ObveDex.Products.LoadBox.Apps.Configurator.ViewModels
{
    public partial class PowerManagementViewModel : ViewModelBase, IBatteryInfo, IBatteryStatus, global::Tordenia.Products.LoadBox.Model.Sys.ISysInternalStatus
    {
        //
        // Members
        // 

        protected readonly ILoadBoxClient client;
        private bool isConnected = false;

        /// <summary>
        /// The ObservableProperty attribute generates the public SystemTemp and supply-voltage
        /// properties from these fields. ISysInternalStatus is served through them.
        /// </summary>
        [ObservableProperty] private double systemTemp = 0;

        [ObservableProperty] private double voltageLow = 0;
        [ObservableProperty] private double voltageSwitched = 0;
        [ObservableProperty] private double voltageUnswitched = 0;
        [ObservableProperty] private double voltageMain = 0;

        private string mfgName;
        private DateTime mfgDate;
        private string model;
        private string type;
        private string serial;
        private double designVoltage;
        private double designCapacity;
        private double chargePercent;
        private double errorMargin;
        private double temperature;
        private double voltage;
        private double current;
        private double currentAverage;
        private TimeSpan timeToEmpty;
        private TimeSpan averageTimeToEmpty;
        private TimeSpan averageTimeToFull;
        private double remainingCharge;
        private double totalCapacity;

        private readonly TimeSpan PollTime = TimeSpan.FromSeconds(10);


        //
        // Properties
        //

        public bool IsConnected
        {
            get => isConnected;
            set => SetProperty(ref isConnected, value);
        }

        public string MfgName
        {
            get => mfgName;
            set => SetProperty(ref mfgName, value);
        }

        public DateTime MfgDate
        {
            get => mfgDate;
            set => SetProperty(ref mfgDate, value);
        }

        public string Model
        {
            get => model;
            set => SetProperty(ref model, value);
        }

        public string Type
        {
            get => type;
            set => SetProperty(ref type, value);
        }

        public string Serial
        {
            get => serial;
            set => SetProperty(ref serial, value);
        }

        public double DesignVoltage
        {
            get => designVoltage;
            set => SetProperty(ref designVoltage, value);
        }

        public double DesignCapacity
        {
            get => designCapacity;
            set => SetProperty(ref designCapacity, value);
        }

        /// <summary>
        /// Reads the signed field, because the Current getter returns the magnitude. For example, a
        /// raw current of -0.5 gives Current 0.5 and Discharging true.
        /// </summary>
        public bool Discharging => current < 0;
        
        public double ChargePercent
        {
            get => chargePercent;
            protected set => SetProperty(ref chargePercent, value);
        }

        public double ErrorMargin
        {
            get => errorMargin;
            protected set => SetProperty(ref errorMargin, value);
        }

        public double Temperature
        {
            get => temperature;
            protected set => SetProperty(ref temperature, value);
        }

        public double Voltage
        {
            get => voltage;
            protected set => SetProperty(ref voltage, value);
        }

        public double Current
        {
            get => System.Math.Abs(current);
            protected set
            {
                // SetProperty returns true only when the value changed, so Discharging is notified
                // only when the raw current actually changed.
                if (SetProperty(ref current, value))
                {
                    OnPropertyChanged(nameof(Discharging));
                }
            }
        }

        public double CurrentAverage
        {
            // Also returns the magnitude, but no direction property is derived from the average.
            get => System.Math.Abs(currentAverage);
            protected set => SetProperty(ref currentAverage, value);
        }

        public TimeSpan TimeToEmpty
        {
            get => timeToEmpty;
            protected set => SetProperty(ref timeToEmpty, value);
        }

        public TimeSpan AverageTimeToEmpty
        {
            get => averageTimeToEmpty;
            protected set => SetProperty(ref averageTimeToEmpty, value);
        }

        public TimeSpan AverageTimeToFull
        {
            get => averageTimeToFull;
            protected set => SetProperty(ref averageTimeToFull, value);
        }

        public double RemainingCharge
        {
            get => remainingCharge;
            protected set => SetProperty(ref remainingCharge, value);
        }

        public double TotalCapacity
        {
            get => totalCapacity;
            protected set => SetProperty(ref totalCapacity, value);
        }



        //
        // Constructors
        // 

        public PowerManagementViewModel(ILoadBoxClient client)
        {
            this.client = client;
        }


        //
        // Methods
        //

        public void RefreshBatteryInfo()
        {
            Tuple<IBatteryInfo, IBatteryStatus, ISysInternalStatus> status;

            // The lock serializes this call with any other code that locks the same client
            // instance.
            lock (client)
            {
                status = client.GetBatteryInfo();
            }

            // Each overload ignores a null part, so a partial reply updates only the groups it
            // carries.
            Copy(status.Item1);
            Copy(status.Item2);
            Copy(status.Item3);

            // Only the battery info part decides connection. If it is null, the next
            // UpdateBatteryStatus does the full fetch again.
            IsConnected = status.Item1 != null;
        }

        /// <summary>
        /// Retrieves the current battery information and stores it on this object.
        /// </summary>
        public void UpdateBatteryStatus()
        {
            // While no battery has been seen, every poll does the full fetch, so the identity
            // fields fill in as soon as a battery appears. After that only the lighter status
            // fetch runs.
            if (!IsConnected)
            {
                RefreshBatteryInfo();
                return;
            }

            Tuple< IBatteryStatus, ISysInternalStatus> status;

            lock (client)
            {
                status = client.GetBatteryStatus();
            }

            Copy(status.Item1);
            Copy(status.Item2);

            // A reply without the battery status part clears IsConnected, so the next poll goes
            // back to RefreshBatteryInfo.
            IsConnected = status.Item1 != null;
        }

        protected void Copy(IBatteryInfo status)
        {
            // Returning on null keeps the previous values displayed instead of clearing them.
            if (status == null)
            {
                return;
            }

            MfgName = status.MfgName;
            MfgDate = status.MfgDate;
            Model = status.Model;
            Type = status.Type;
            Serial = status.Serial;
            DesignVoltage = status.DesignVoltage;
            DesignCapacity = status.DesignCapacity;
        }

        protected void Copy(IBatteryStatus status)
        {
            if (status == null)
            {
                return;
            }

            ChargePercent = status.ChargePercent;
            ErrorMargin = status.ErrorMargin;
            Temperature = status.Temperature;
            Voltage = status.Voltage;
            // The assignment goes through the setter rather than the field, so the Discharging
            // notification stays in step.
            Current = status.Current;
            CurrentAverage = status.CurrentAverage;
            TimeToEmpty = status.TimeToEmpty;
            AverageTimeToEmpty = status.AverageTimeToEmpty;
            AverageTimeToFull = status.AverageTimeToFull;
            RemainingCharge = status.RemainingCharge;
            TotalCapacity = status.TotalCapacity;
        }

        protected void Copy(ISysInternalStatus status)
        {
            if (status == null)
            {
                return;
            }
            SystemTemp = status.SystemTemp;
            VoltageLow = status.VoltageLow;
            VoltageSwitched = status.VoltageSwitched;
            VoltageUnswitched = status.VoltageUnswitched;
            VoltageMain = status.VoltageMain;
        }
    }
}
