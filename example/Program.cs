using System;
using MetroUI;

namespace Example
{
    /// <summary>
    /// Example.exe TITLE MESSAGE [cancel]: shows the box and prints the answer it hands back.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            FrmMsg box = new FrmMsg(args[0], args[1], args.Length > 2);
            Console.WriteLine("DialogResult: " + box.ShowDialog());
        }
    }
}
