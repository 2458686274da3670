// Stand-in for the alarm panel device: serves a Panel over the frame of TelleVia's Comm (TelleVia/src/Comm.cs)
// on 127.0.0.1. Arguments: port (6004), then serial, firmware, model, installer PIN and password ("pass").
using System.Net;
using System.Net.Sockets;
using PanelSim;

var port = args.Length > 0 ? int.Parse(args[0]) : 6004;
var panel = new Panel(args.Length > 1 ? args[1] : "SO030A0000012345", args.Length > 2 ? args[2] : "2.04",
    args.Length > 3 ? args[3] : "SO030", args.Length > 4 ? args[4] : "9999");
var password = args.Length > 5 ? args[5] : "pass";
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"PanelSim listening on 127.0.0.1:{port}");
await PanelServer.Listen(panel, password, listener);
