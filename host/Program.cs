// Stands in for the Unity player: plays the game from SL_preloader, one command a line from standard input.
using System;

Host host = new Host("PlayerPrefs.txt", Console.Out);
string line;
while ((line = Console.ReadLine()) != null && host.Do(line)) { }
