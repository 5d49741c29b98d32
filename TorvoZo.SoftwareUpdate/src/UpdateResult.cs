namespace TorvoZo.SoftwareUpdate
{
/// <summary>
/// Outcome of the last update; the member names are those of the update API's result, which
/// LastUpdate.Convert maps by name.
/// </summary>
public enum UpdateResult
{
	Success,
	Failure,
	Cancelled
}
}
