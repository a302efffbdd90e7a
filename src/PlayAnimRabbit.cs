/*
 * Drives a Spine skeleton on the same object: Start caches its AnimationState and loops the idle
 * animation on track 0, and each Player_Die method replaces track 0 with a one-shot animation
 * (die2 for Boss, Qiu and Big, die3 for DianWang by default) and subscribes On_CompleteClick to
 * clear the track when it finishes. Start must run before any of these calls, because
 * spineAnimationState is unset until then.
 */
using Spine.Unity;
using UnityEngine;
using Spine;
public class PlayAnimRabbit : MonoBehaviour
{
    SkeletonAnimation skeletonAnimation;
    [SpineAnimation("daiji")]
    public string attackAnimation1;//当前玩家拉的状态
    Spine.AnimationState spineAnimationState;
    [SpineAnimation]
    public string attackAnimation2 = "die1";//埋头挨打
    [SpineAnimation]
    public string attackAnimation3 = "die2";//嘴歪鱼飞舞
    [SpineAnimation]
    public string attackAnimation4 = "die3";//嘴歪鱼飞舞
    // Use this for initialization
    void Start()
    {
        skeletonAnimation = GetComponent<SkeletonAnimation>();
        spineAnimationState = skeletonAnimation.state;
        Play_Idle();
    }
    /// <summary>
    /// 待机动画
    /// </summary>
    public void Play_Idle()
    {
        spineAnimationState.SetAnimation(0, attackAnimation1, true); //播放待机动作
    }
    /// <summary>
    /// 强盗的反应
    /// </summary>
    public void Player_DieBoss()
    {
        spineAnimationState.SetAnimation(0, attackAnimation3, false); //播放死亡动画
        spineAnimationState.Complete += On_CompleteClick;
    }

    public void Player_DieDianWang()
    {
        spineAnimationState.SetAnimation(0, attackAnimation4, false); //播放死亡动画
        spineAnimationState.Complete += On_CompleteClick;
    }
    /// <summary>
    /// 球兔子死亡方式
    /// </summary>
    public void Player_DieQiu()
    {
        spineAnimationState.SetAnimation(0, attackAnimation3, false); //播放死亡动画
        spineAnimationState.Complete += On_CompleteClick;
    }
    /// <summary>
    /// 肥兔子死亡方式
    /// </summary>
    public void Player_DieBig()
    {
        spineAnimationState.SetAnimation(0, attackAnimation3, false); //播放死亡动画
        spineAnimationState.Complete += On_CompleteClick;
    }
    private void On_CompleteClick(TrackEntry trackEntry)
    {
        // Clearing track 0 leaves nothing playing, so the skeleton keeps its last pose until
        // Play_Idle sets an animation again.
        spineAnimationState.ClearTrack(0);
    }
}
