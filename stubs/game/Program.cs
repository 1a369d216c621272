// Stand-in for the game that the launcher's Play button starts: it stays open until Enter is pressed.
System.Console.WriteLine("Game stand-in running; press Enter to quit.");
System.Console.ReadLine();
