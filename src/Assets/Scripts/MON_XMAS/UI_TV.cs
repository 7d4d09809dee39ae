/*
 * Stops the reward meter bouncing while this TV object is enabled and restarts it when disabled.
 */
using UnityEngine;

public class UI_TV : MonoBehaviour
{
    public UI_Reward_Meter rewardMeter;
    public MON_Ads TV;

    private void OnEnable()
    {
        rewardMeter.UpdateRewardMeterBounce(false);
    }

    private void OnDisable()
    {
        rewardMeter.UpdateRewardMeterBounce(true);
    }


}
