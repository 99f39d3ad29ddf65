/// <summary>
/// Kind of an objective reward.
/// </summary>
public enum RewardType {
	Cash,
	Stars
}
