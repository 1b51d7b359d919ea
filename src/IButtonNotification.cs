/// <summary>
/// Receives the pointer distance moved during a BroadcastCollider drag.
/// </summary>
public interface IButtonNotification
{
	void OnButtonMoved(float delta);
}
