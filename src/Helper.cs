/*
 * Shared scene helper, reached through the static Instance, that acts on objects by name. Each
 * call looks up a GameObject by name, often after a delay run as a coroutine on this component. It
 * then plays or stops audio and particles, starts DOTween or iTween motions, or changes scale,
 * sorting order, alpha or colliders. It can also add components. The first Helper to wake becomes
 * Instance, and it opens the configured store and policy pages.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class Helper : MonoBehaviour
{
    /// <summary>
    /// Member names are sent to iTween as strings via ToString, so they must keep iTween's
    /// ease-type spelling.
    /// </summary>
    [HideInInspector]
    public enum easeType
    {
        linear,
        easeInElastic,
        easeOutElastic,
        easeInOutElastic,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeInBounce,
        easeOutBounce,
        easeInOutBounce,
    }

    /// <summary>
    /// Also passed to iTween by name, so renaming a member changes the looptype string sent.
    /// </summary>
    [HideInInspector]
    public enum loopType
    {
        loop,
        none,
        pingPong,
    }

    [HideInInspector]
    public enum SelectEffect
    {
        rotateInLoop,
        scalePingPong,
        shakePositionInLoop,
        shakeScaleInLoop,
        shakeRotationInLoop,
        moveRightInLoop,
        moveLeftInLoop,
        jumpInLoop,
    }
    #region PublicVariabls

    /// <summary>
    /// Assigned in Awake; callers such as GetTruckInfo use it, so a Helper must already be awake in
    /// the scene when they call.
    /// </summary>
    public static Helper Instance;
    [HideInInspector]
    public SelectEffect currentEffect;
    [HideInInspector]
    public loopType currentloop;
    [HideInInspector]
    public string RateLink = "https://play.google.com/store/apps/details?id=com.belvotec.sides";
    [HideInInspector]
    public string PolicyLink = "http://belvotec.com/privacypolicy/";
    [HideInInspector]
    public string MoreGameLink = "https://play.google.com/store/apps/developer?id=belvotec";
    #endregion
    #region Default
    /// <summary>
    /// Only the first Helper to wake is kept; a later one leaves Instance unchanged.
    /// </summary>
    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }


    #endregion
    #region PublicMethod

    #region CallBackLinks
    /// <summary>
    /// Each link callback logs the URL and opens it with Application.OpenURL.
    /// </summary>
    public void CallBackPolicyLink()
    {
        print("_JD Privacy Policy Link {" + PolicyLink + "}");
        Application.OpenURL(PolicyLink);
    }
    public void CallBackMoreLink()
    {
        print("_JD More Games Link {" + MoreGameLink + "}");
        Application.OpenURL(MoreGameLink);
    }
    public void CallBackRateLink()
    {
        print("_JD More Games Link {" + RateLink + "}");
        Application.OpenURL(RateLink);
    }
    #endregion
    #region MyTweenOption

    /// <summary>
    /// Rotates the named object to absolute x, y and z angles; GameObject.Find resolves the name on
    /// every call and finds only active objects.
    /// </summary>
    public void RotateFun(string f_name, bool isLocal, easeType easeType, loopType loop, float rotationX, float rotationY, float rotationZ, float f_time)
    {
        iTween.RotateTo(GameObject.Find(f_name), iTween.Hash("x", rotationX, "y", rotationY, "z", rotationZ,
                                                                           "islocal", isLocal, "time", f_time,
                                                                           "easetype", easeType.ToString(), "looptype", loop.ToString()));

    }
    /// <summary>
    /// rotationXYZ becomes the iTween hash key, so it must be "x", "y" or "z"; for example ("y",
    /// 90) turns only the y angle to 90 after delay seconds.
    /// </summary>
    public void RotateFun(string f_name, bool isLocal, easeType easeType, loopType loop, string rotationXYZ, float angleXYZ, float f_time, float delay)
    {
        iTween.RotateTo(GameObject.Find(f_name), iTween.Hash(rotationXYZ, angleXYZ, "islocal", isLocal, "time", f_time,
                                                                              "easetype", easeType.ToString(), "looptype", loop.ToString(), "delay", delay));
    }
    /// <summary>
    /// speed is passed as iTween's "time", so it acts as a duration in seconds, not a rate.
    /// </summary>
    public void RotateFun(string f_name, bool isLocal, easeType easeType, loopType loop, string rotationXYZ, float angleXYZ, int speed)
    {
        iTween.RotateTo(GameObject.Find(f_name), iTween.Hash(rotationXYZ, angleXYZ, "islocal", isLocal, "time", speed, "easetype", easeType.ToString(), "looptype", loop.ToString()));

    }

    #endregion
    #region Sound & Particle

    /// <summary>
    /// Even with no delay the sound is started from a coroutine on this Helper, so deactivating or
    /// destroying the Helper cancels pending sounds.
    /// </summary>
    public void PlaySound(string s_name, float s_time = 0f)
    {
        StartCoroutine(waitforsound(s_name, s_time));
    }

    IEnumerator waitforsound(string s_name, float s_time)
    {
        yield return new WaitForSeconds(s_time);
        // A sound already playing is left running rather than restarted, so rapid repeated calls
        // neither stack nor cut it off.
        if (!GameObject.Find(s_name).GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find(s_name).GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// The stop is delayed by s_time, so a PlaySound queued for later can still start the sound
    /// again afterwards.
    /// </summary>
    public void StopSound(string s_name, float s_time)
    {
        StartCoroutine(waittoStopSound(s_name, s_time));
    }

    IEnumerator waittoStopSound(string s_name, float s_time)
    {
        yield return new WaitForSeconds(s_time);
        GameObject.Find(s_name).GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Particle play and stop follow the same delayed lookup, and the named object must carry a
    /// ParticleSystem.
    /// </summary>
    public void PlayParticle(string p_name, float p_time)
    {
        StartCoroutine(waitforparticle(p_name, p_time));
    }

    IEnumerator waitforparticle(string p_name, float p_time)
    {
        yield return new WaitForSeconds(p_time);
        GameObject.Find(p_name).GetComponent<ParticleSystem>().Play();
    }

    public void StopParticle(string p_name, float p_time)
    {
        StartCoroutine(waittostopParticle(p_name, p_time));
    }

    IEnumerator waittostopParticle(string p_name, float p_time)
    {
        yield return new WaitForSeconds(p_time);
        GameObject.Find(p_name).GetComponent<ParticleSystem>().Stop();
    }

    /// <summary>
    /// Applied at once with no delay; the object needs a MeshRenderer, so sprite-only objects don't
    /// fit here.
    /// </summary>
    public void SetMeshRenderer(string g_name, bool flag)
    {
        GameObject.Find(g_name).GetComponent<MeshRenderer>().enabled = flag;
    }



    #endregion
    #region GameFun

    /// <summary>
    /// DOScale tweens to (scaleX, scaleY) over time seconds after setDelay; the Vector2 converts
    /// with z = 0.
    /// </summary>
    public void SetScale(string g_name, float scaleX, float scaleY, float time, float setDelay)
    {
        GameObject.Find(g_name).transform.DOScale(new Vector2(scaleX, scaleY), time).SetDelay(setDelay);
    }

    /// <summary>
    /// Shows or hides by scale alone, (1,1) or (0,0) with z set to 0, so renderers and colliders
    /// stay enabled.
    /// </summary>
    public void IndicationOn(string name)
    {
        GameObject.Find(name).transform.localScale = new Vector2(1, 1);
    }
    public void IndicationOff(string name)
    {
        GameObject.Find(name).transform.localScale = new Vector2(0, 0);
    }

    /// <summary>
    /// The X move is linear while the Y move uses Ease.OutBack, which overshoots the target before
    /// settling.
    /// </summary>
    public void MoveObjectX(string name, float posX, float time, float delay)
    {
        GameObject.Find(name).transform.DOLocalMoveX(posX, time).SetEase(Ease.Linear).SetDelay(delay);
    }
    public void MoveObjectY(string name, float posY, float time, float delay)
    {
        GameObject.Find(name).transform.DOLocalMoveY(posY, time).SetEase(Ease.OutBack).SetDelay(delay);
    }
    /// <summary>
    /// Moves both axes linearly; the Vector2 target also sets local z to 0.
    /// </summary>
    public void MoveObject(string name, float posX, float posY, float time, float delay)
    {
        GameObject.Find(name).transform.DOLocalMove(new Vector2(posX, posY), time).SetEase(Ease.Linear).SetDelay(delay);
    }



    /// <summary>
    /// Applies the sorting order after s_time; the target needs a SpriteRenderer.
    /// </summary>
    public void SetSortingOrder(string s_name, int SortingOrder, float s_time)
    {
        StartCoroutine(wait_for_order(s_name, SortingOrder, s_time));
    }

    IEnumerator wait_for_order(string s_name, int SortingOrder, float s_time)
    {
        yield return new WaitForSeconds(s_time);
        GameObject.Find(s_name).GetComponent<SpriteRenderer>().sortingOrder = SortingOrder;
    }

    /// <summary>
    /// Each call adds another ScaleBtnEffect, so calling twice on one object leaves two components.
    /// </summary>
    public void AddScaleBtn(string name, float time)
    {
        StartCoroutine(waitingforScale(name, time));
    }

    IEnumerator waitingforScale(string name, float time)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find(name).AddComponent<ScaleBtnEffect>();
    }
    /// <summary>
    /// Same as AddScaleBtn, but adds a Drag component; repeated calls stack copies in the same way.
    /// </summary>
    public void AddDrag(string name, float time)
    {
        StartCoroutine(waitingforDrag(name, time));
    }
    IEnumerator waitingforDrag(string name, float time)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find(name).AddComponent<Drag>();
    }
    /// <summary>
    /// Color is forced to white with the given alpha, so any tint on the sprite is replaced.
    /// </summary>
    public void SetAlphaColor(string name, float time, float alpha)
    {
        StartCoroutine(waitingforAlpha(name, time, alpha));
    }
    IEnumerator waitingforAlpha(string name, float time, float alpha)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find(name).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, alpha);
    }
    /// <summary>
    /// Copies the world position at once; both names must resolve to active objects.
    /// </summary>
    public void SetParticlePosition(string ObjectName, string TargetObjectName)
    {
        GameObject.Find(ObjectName).transform.position = GameObject.Find(TargetObjectName).transform.position;
    }
    /// <summary>
    /// The target must have a BoxCollider; other collider types are not touched.
    /// </summary>
    public void enable_disable_collider( string name, bool flag, float time)
    {
        StartCoroutine(waitingforCollider(name, flag, time));
    }
    IEnumerator waitingforCollider(string name, bool flag, float time)
    {
        yield return new WaitForSeconds(time);
        GameObject.Find(name).GetComponent<BoxCollider>().enabled = flag;
    }
    /// <summary>
    /// Takes the object itself rather than a name, so it can reactivate an inactive object that
    /// GameObject.Find could not locate.
    /// </summary>
    public void enable_disable_objects( GameObject go, bool flag, float time)
    {
        StartCoroutine(waitforgo(go,flag, time));
    }
    IEnumerator waitforgo(GameObject go, bool flag, float time)
    {
        yield return new WaitForSeconds(time);
        go.SetActive(flag);
    }

    #endregion
    #endregion

  
}
