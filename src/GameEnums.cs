// The truck's four camera views, the play state and the dialogs that dumperscript uses.
public enum CameraAngles
{
	Normal,
	steeringview,
	topview,
	sideview
}

public enum gamestate
{
	play,
	nonplay
}

public enum Dialogs
{
	Success,
	Successlevel6,
	Crashed,
	TimeOver,
	Paused
}
