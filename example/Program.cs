using System;
using MelteBex.Common.Core.Logging;
using MelteBex.Common.Core.Units;

// Reads each argument as a length (feet and inches, "mm", or a plain number of inches) and logs it.
var fileLogger = new TextFileLogger("example.log");
Logger.Instance.RegisterObserver(fileLogger);

foreach (var argument in args)
{
    Length length;

    if (Length.TryParse(argument, UnitFormatInfo.ImperialUnitInfo, out length))
    {
        var line = string.Format("{0} is {1:0.###} mm, {2:0.###} ft", argument, length.InMillimetres, length.InFeet);
        Console.WriteLine(line);
        Logger.Instance.LogMessage(line, LogMessageType.Information);
    }
    else
    {
        var line = string.Format("{0} is not a length", argument);
        Console.WriteLine("Warning: " + line);
        Logger.Instance.LogMessage(line, LogMessageType.Warning);
    }
}

// Unregistering disposes the file logger, which writes its buffered lines to the file.
Logger.Instance.UnregisterObserver(fileLogger);
