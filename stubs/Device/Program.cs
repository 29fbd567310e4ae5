// The device's part (stand-in for the phone): starts the app as Android does, runs its UI thread,
// prints the screen and passes typed input to the views. Commands, one a line, on stdin; see Phone.
using System;

namespace Client.Device
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Phone.Start(args.Length > 0 ? args[0] : null);
            Console.Write(Phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.Write(Phone.Send(line));
            }
            Phone.Stop();
        }
    }
}
