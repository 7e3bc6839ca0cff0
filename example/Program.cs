// Starts the game on the engine stand-in: loads the scene, then takes one command a line
// until the input ends or "quit".
Scene.Load ();
string line;
while ((line = System.Console.ReadLine ()) != null && line.Trim () != "quit") {
	Scene.Command (line);
}
