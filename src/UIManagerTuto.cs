using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIManagerTuto : MonoBehaviour
{

    public Animator m_animation1a;
    public Animator m_animation1b;
    // Start is called before the first frame update
    void Start()
    {

        StartCoroutine(Animate1B());

    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Animate1B()
    {
        // Waits one clip length of layer 0's current clip, read at Start; throws if that layer has
        // no clip playing.
        yield return new WaitForSeconds(m_animation1a.GetCurrentAnimatorClipInfo(0)[0].clip.length);
        // "LaunchAnim" must match a bool parameter on m_animation1b's controller.
        m_animation1b.SetBool("LaunchAnim", true);
    }
}
