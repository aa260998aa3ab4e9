// Plays the game from the commands on standard input.
using System;

var game = new Game();
string command;
// Reads until input ends, printing the state after each line.
while ((command = Console.ReadLine()) != null)
    Console.WriteLine(game.Run(command));
