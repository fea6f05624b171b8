using System;
using System.Globalization;

// Does the engine's part: loads the level, then plays each line of standard input,
// FRAMES WHEEL LEFT RIGHT, as that many frames with that input, and prints the level's status.
const string Usage = "usage: FRAMES [WHEEL [LEFT [RIGHT]]], say 60 1 0 1: 60 frames, wheel up, right button held";
Level.Load();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    var input = new float[4];
    int frames = 0;
    bool read = words.Length <= 4 && int.TryParse(words[0], out frames) && frames >= 0;
    for (int i = 1; read && i < words.Length; i++)
        read = float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out input[i]);
    if (!read)
    {
        Console.WriteLine(Usage);
        continue;
    }
    Level.Play(frames, input[1], input[2] != 0, input[3] != 0);
    Console.WriteLine(Level.Status());
}
