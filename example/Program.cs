// The start: does the engine's part for the game's scripts, on commands read from standard input.
var game = new Game();
string line;
while ((line = System.Console.ReadLine()) != null) game.Run(line);
