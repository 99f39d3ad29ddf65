/*
 * Stores objectives and rewards as two pairs of parallel lists that stay index-aligned, because
 * each add call appends to both lists of its pair and returns the instance so calls can chain.
 */
using UnityEngine;
using System.Collections.Generic;

public class RaceObjectives
{
    public List<ObjectiveType> types;
    public List<float> values;
    public List<int> rewards;
    public List<RewardType> rewardTypes;

    public RaceObjectives()
    {
        types = new List<ObjectiveType>();
        values = new List<float>();
        rewards = new List<int>();
        rewardTypes = new List<RewardType>();
    }

    /// <summary>
    /// An objective added without a value stores -1.
    /// </summary>
    public RaceObjectives AddObjective(ObjectiveType _type, float _value = -1)
    {
        types.Add(_type);
        values.Add(_value);
        return this;
    }

    public RaceObjectives AddReward(int _reward, RewardType _rType)
    {
        rewards.Add(_reward);
        rewardTypes.Add(_rType);
        return this;
    }
}
