/*
 * Holds the data for one CNC command (a CncCommand value, a command code, a length, a dimension
 * from start or end, and a tolerance) and notifies listeners through INotifyPropertyChanged
 * whenever one of these is changed through its property. Bound consumers can observe edits, but
 * direct field writes inside the class do not notify.
 */
using System.ComponentModel;

namespace DalleTor.ElementExtentions.StorageClasses.CNC.DataClasses
{
    public class CncCommandInfo:INotifyPropertyChanged
    {
        private CncCommand command;
        private string commandCode = "";
        private double commandLength = 0;
        private double dimensionFromStartEnd = 0;
        private double commandTolerance = 0;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Leaves Command at its type's default, CommandCode empty and the three numbers at zero.
        /// </summary>
        public CncCommandInfo() { }

        /// <summary>
        /// Takes the dimension before the length, which differs from the field order, so callers
        /// must pass arguments in this order; fields are set directly, so no PropertyChanged fires
        /// during construction.
        /// </summary>
        public CncCommandInfo(CncCommand command, string commandCode, double dimensionFromStartEnd, double commandLength, double commandTolerance)
        {
            this.command = command;
            this.commandCode = commandCode;
            this.dimensionFromStartEnd = dimensionFromStartEnd;
            this.commandLength = commandLength;
            this.commandTolerance = commandTolerance;
        }

        public CncCommand Command 
        { 
            get => command;
            // Each setter stores the value and then raises PropertyChanged with the property's
            // name, even when the new value equals the old one; with no subscriber the
            // null-conditional skips the call.
            set { command = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Command))); }
        }

        public string CommandCode
        {
            get => commandCode;
            set { commandCode = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandCode))); }
        }

        public double DimensionFromStartEnd 
        { 
            get => dimensionFromStartEnd;
            set { dimensionFromStartEnd = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(DimensionFromStartEnd))); }
        }

        public double CommandTolerance 
        { 
            get => commandTolerance; 
            set { commandTolerance = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandTolerance))); }
        }

        public double CommandLength
        {
            get => commandLength;
            set { commandLength = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CommandLength))); }
        }
    }
}
