/*
 * Plain data holder for one race's place, stars, records, prize amounts, requirement and
 * objectives.
 */
using UnityEngine;

public class RaceLocalInfo
{
    public int place;
    public int stars;
    public int timeRecord;
    public int driftRecord;
    public int[] prize;
    public int requirements;
    public RaceObjectives objective;
}
