/*
 * Connects over TCP, wraps the stream in a CIO with the parsed arguments, and hosts a pirCtrl in a
 * form whose Windows Forms timer polls it on the UI thread.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;


namespace LANNOTRA
{
    //An example host: shows pirCtrl for one module and refreshes it each second
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.WriteLine("usage: example <host:port> <address> <protocol 0: DCON, 1: Modbus RTU> <PIR130|PIR230>");
                return;
            }
            // Expects one colon, as in "host:502"; without a port, hostPort[1] throws before any
            // connection is tried.
            string[] hostPort = args[0].Split(':');
            TcpClient client = new TcpClient(hostPort[0], int.Parse(hostPort[1]));
            // The arguments are passed in a different order than typed: the model, then the
            // address, then the protocol.
            CIO io = new CIO(client.GetStream(), args[3], short.Parse(args[1]), short.Parse(args[2]));
            pirCtrl ctrl = new pirCtrl(io, false);

            Form form = new Form();
            form.Text = args[3];
            form.ClientSize = ctrl.Size;
            form.Controls.Add(ctrl);
            Timer timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += (sender, e) => ctrl.UpdateIOStatus(io);
            timer.Start();
            Application.Run(form);
        }
    }
}
