/*
 * Routes match centre button clicks to the UI controller, which switches panels; the score card,
 * GL stats and TL stats buttons also show an interstitial ad after switching. Start calls
 * WebMediator.Install once.
 */
using UnityEngine;

public class MatchCentreController : MonoBehaviour
{
    public MatchCentreUIController mCUICntrl;

    private void Start ()
    {
        WebMediator.Install();
    }

    public void ScoreUpdateBtn_Click ()
    {
        mCUICntrl.ShowScoreUpdatePanel ();
    }

    public void PointsTallyBtn_Click ()
    {
        mCUICntrl.ShowPointsTallyPanel ();
    }

    public void ScoreCardBtn_Click ()
    {
        mCUICntrl.ShowScoreCardPanel ();
        AdMobController.instance.ShowInterstatialAds();
    }

    public void GLStatsBtn_Click ()
    {
        mCUICntrl.ShowGLStatsPanel ();
        AdMobController.instance.ShowInterstatialAds ();

    }

    public void TLStatsBtn_Click ()
    {
        mCUICntrl.ShowTLStats ();
        AdMobController.instance.ShowInterstatialAds ();
    }

    public void MoreDetailsBtn_Click ()
    {
        mCUICntrl.ShowScoreUpdateOnMoreDetailBtnClick ();
    }
}
