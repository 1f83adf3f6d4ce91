// Does Unity's part for the game's scripts: builds the scenes and turns typed commands into clicks, keys, aim and time.
class Program
{
	static void Main() { }
}
