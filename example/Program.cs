using System;

/// <summary>
/// The start: loads the scene named as the argument, or Menu, and runs the operator's commands
/// from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Session.Run(args.Length > 0 ? args[0] : "Menu", Console.In);
    }
}
