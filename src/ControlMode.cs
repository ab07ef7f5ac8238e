/// <summary>
/// Input schemes, game difficulties and menu screens, each as its own enum.
/// </summary>
public enum ControlMode 
{
	editor, steer, tilt
};

public enum GameModes 
{
	easy, medium, hard
};

public enum GameMenus 
{
	menu, options,settings, help, bussel, modesel, levelsel, game, levelcomplete, levelfail,shop, mode, flighselection, Flight1selection
};
