/*
 * Reads caliper widths from the command line, runs the attach inspection for one FOV and prints
 * every public property of the resulting display row as name : value.
 */
using System;
using System.Reflection;
using VisionCommon;
using VisionInspector;

// Usage: AttachInspExample <SubSysName> <FovId> <measured W mm | -> <measured H mm | ->
SubSysInfo subSysInfo = new SubSysInfo() { SubSysName = args[0] };
FovInfo fovInfo = new FovInfo() { FovId = Enum.Parse<eFovId>(args[1]) };
CaliperResult caliperResult_W = args[2] == "-" ? null : new CaliperResult() { WidthMm = double.Parse(args[2]) };
CaliperResult caliperResult_H = args[3] == "-" ? null : new CaliperResult() { WidthMm = double.Parse(args[3]) };

// InspectDistances takes the height caliper before the width one, which is the reverse of the
// order on the command line.
AttachInspResult attachInspResult = new AttachInspector(subSysInfo).InspectDistances(fovInfo, eDisplayType.INSPECT, caliperResult_H, caliperResult_W);
AttachInspResultItem item = AttachInspResultItemManager.GetAttachInspResultItem(subSysInfo, attachInspResult);

foreach (PropertyInfo property in typeof(AttachInspResultItem).GetProperties())
{
    Console.WriteLine("{0} : {1}", property.Name, property.GetValue(item));
}
