/*
 * Each frame, casts a ray from a camera through the mouse pointer and uses the tag of whatever it
 * hits to pick one of eight body-segment renderers to highlight. The picked segment's alpha pulses
 * up to a peak and back down through UpdateAlpha, while the other seven are held at alpha 0 on
 * every frame. Holding the primary mouse button, or hitting an object whose tag matches none of
 * the eight, sets all eight to alpha 0. A ray that hits nothing leaves every alpha as it was. The
 * pulse direction lives in one flag shared by all segments, so switching segments mid-pulse
 * carries that direction over to the new one.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{

    /// <summary>
    /// Update converts the pointer position into a world ray through this camera, so it must be set
    /// before the first frame runs.
    /// </summary>
    public Camera m_Camera;

    /// <summary>
    /// The eight segment renderers. Every frame in which the ray hits something touches all eight,
    /// whichever branch runs, so each one must be assigned. Only their alpha is ever changed; red,
    /// green and blue are copied back unchanged.
    /// </summary>
    public MeshRenderer m_LeftForeArmMember;
    public MeshRenderer m_LeftArmMember;
    public MeshRenderer m_RightForeArmMember;
    public MeshRenderer m_RightArmMember;
    public MeshRenderer m_LeftUpLegMember;
    public MeshRenderer m_LeftLegMember;
    public MeshRenderer m_RightUpLegMember;
    public MeshRenderer m_RightLegMember;
    /// <summary>
    /// Peak alpha the hovered segment rises to, passed as UpdateAlpha's alpha. It also scales the
    /// step, so it changes how bright the highlight gets but not how long the pulse takes.
    /// </summary>
    public float m_AlphaMaxWished;
    /// <summary>
    /// Rate passed as UpdateAlpha's speed. A full rise takes about 1 / (m_AlphaCoef * deltaTime)
    /// frames. For example, 1 / (4 * 0.02) = 12.5, so the peak is reached on the 13th frame, where
    /// the clamp lands it.
    /// </summary>
    public float m_AlphaCoef;

    /// <summary>
    /// Direction of the pulse: false while rising, true while falling. One flag serves all eight
    /// segments. If the pointer moves to another segment during a fall, the new segment, sitting at
    /// 0, first takes a fade-out step. That step resets the flag to false, and the rise starts on
    /// the next frame.
    /// </summary>
    private bool b_reverse;

    /// <summary>
    /// Multiplier on the fade-out step in UpdateAlpha, so at 2 the fall runs twice as fast as the
    /// rise. With alpha 0.5, speed 2 and a 0.02 s frame, the rise takes 25 frames. The fall takes
    /// 0.5 / 0.04 = 12.5 steps, so 13 frames, with the last one clamped to 0.
    /// </summary>
    public float f_return_mult = 2;

    // Update is called once per frame
    void Update()
    {

        RaycastHit Hit;
        // Ray from the camera through the current pointer position, given in screen pixels.
        Ray ray = m_Camera.ScreenPointToRay(Input.mousePosition);
        // With no distance given, the ray is tested against colliders along its whole length. On a
        // miss nothing below runs, so every segment keeps the alpha it had on the last hit frame,
        // including a highlight caught mid-pulse.
        if (Physics.Raycast(ray, out Hit))
        {
            // Highlighting happens only while the primary mouse button is up. While it is held,
            // the else branch hides all eight segments, wherever the pointer is.
            if (!Input.GetMouseButton(0))
            {
                // The tag strings must match the scene's tags exactly. Any other tag, including
                // that of an untagged collider, falls through to default.
                switch (Hit.transform.tag)
                {
                    // Each named case follows one pattern: the other seven segments are forced to
                    // alpha 0, then the hovered one advances one pulse step. Zeroing the others on
                    // every frame means a segment the pointer leaves mid-pulse drops straight to 0
                    // instead of finishing its fade.
                    case "LeftForeArm":

                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        // Called once per frame while this segment stays hovered, so the pulse
                        // advances one deltaTime-scaled step per frame.
                        UpdateAlpha(m_LeftForeArmMember, m_AlphaMaxWished, m_AlphaCoef);
                        break;

                    // Same pattern as above: the renderer left out of the zeroing list is the one
                    // passed to UpdateAlpha. If the hovered renderer were zeroed too, it would
                    // restart from 0 every frame and never get past one step.
                    case "LeftArm":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        UpdateAlpha(m_LeftArmMember, m_AlphaMaxWished, m_AlphaCoef);


                        break;
                    case "RightForeArm":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        UpdateAlpha(m_RightForeArmMember, m_AlphaMaxWished, m_AlphaCoef);

                        break;
                    case "RightArm":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        UpdateAlpha(m_RightArmMember, m_AlphaMaxWished, m_AlphaCoef);
                        break;
                    case "LeftUpLeg":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        UpdateAlpha(m_LeftUpLegMember, m_AlphaMaxWished, m_AlphaCoef);
                        break;
                    case "LeftLeg":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        UpdateAlpha(m_LeftLegMember, m_AlphaMaxWished, m_AlphaCoef);
                        break;
                    case "RightUpLeg":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        UpdateAlpha(m_RightUpLegMember, m_AlphaMaxWished, m_AlphaCoef);
                        break;
                    case "RightLeg":
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);

                        UpdateAlpha(m_RightLegMember, m_AlphaMaxWished, m_AlphaCoef);
                        break;
                    // A hit on an untracked object clears all eight segments. b_reverse is left as
                    // it is, so the next hovered segment starts in whichever direction the flag
                    // last held.
                    default:
                        m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                        m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                        m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                        m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                        m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                        m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                        m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                        m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);

                        break;
                }
            }
            else
            {
                // Same clearing as the default case, applied while the button is held.
                m_LeftForeArmMember.material.color = new Color(m_LeftForeArmMember.material.color.r, m_LeftForeArmMember.material.color.g, m_LeftForeArmMember.material.color.b, 0);
                m_LeftArmMember.material.color = new Color(m_LeftArmMember.material.color.r, m_LeftArmMember.material.color.g, m_LeftArmMember.material.color.b, 0);
                m_RightForeArmMember.material.color = new Color(m_RightForeArmMember.material.color.r, m_RightForeArmMember.material.color.g, m_RightForeArmMember.material.color.b, 0);
                m_RightArmMember.material.color = new Color(m_RightArmMember.material.color.r, m_RightArmMember.material.color.g, m_RightArmMember.material.color.b, 0);
                m_LeftUpLegMember.material.color = new Color(m_LeftUpLegMember.material.color.r, m_LeftUpLegMember.material.color.g, m_LeftUpLegMember.material.color.b, 0);
                m_LeftLegMember.material.color = new Color(m_LeftLegMember.material.color.r, m_LeftLegMember.material.color.g, m_LeftLegMember.material.color.b, 0);
                m_RightUpLegMember.material.color = new Color(m_RightUpLegMember.material.color.r, m_RightUpLegMember.material.color.g, m_RightUpLegMember.material.color.b, 0);
                m_RightLegMember.material.color = new Color(m_RightLegMember.material.color.r, m_RightLegMember.material.color.g, m_RightLegMember.material.color.b, 0);
            }
        }
    }

    /// <summary>
    /// Moves one renderer's alpha one frame along a triangle pulse between 0 and alpha, with
    /// b_reverse remembering the direction between calls. Rising steps add speed * deltaTime *
    /// alpha, up to alpha. Falling steps subtract f_return_mult times that, down to 0. Reaching
    /// either end flips the flag.
    /// </summary>
    private void UpdateAlpha(MeshRenderer mesh, float alpha, float speed)
    {
        // a is read back from the renderer on each call. Any outside write, such as the zeroing in
        // Update, becomes the starting point for the next step.
        float a = mesh.material.color.a;
        float target = alpha;
        // Kept so that red, green and blue are carried over when the color is written back at the
        // end.
        Color color = mesh.material.color;
        // While reversing, the target becomes 0. Then a < target can never hold, and every call
        // takes the fade-out branch until a reaches 0.
        if (b_reverse)
        {
            target = 0;
        }
        // The step scales with alpha, so the time to reach the peak does not depend on alpha. With
        // speed 2 and a 0.02 s frame, a full rise takes 1 / (2 * 0.02) = 25 frames, whatever
        // alpha is. For example, alpha 0.5 gives 0.02 per frame. If alpha or speed is 0, the
        // step is 0 and the segment stays where it is.
        float step = speed * Time.deltaTime * alpha;
        // With b_reverse false and a at or above target, this also takes the fall branch. A
        // segment above the peak, for instance after m_AlphaMaxWished is lowered, fades down to 0
        // before it rises again.
        if (a < target)
        {
            // Clamping to target makes a land exactly on target. That is why the exact float
            // comparison below succeeds rather than stepping past the peak.
            a = Mathf.Clamp((a + step), 0, target);
            if (a == target)
            {
                // The flag flips only once the peak is reached exactly, so the next call fades
                // down.
                b_reverse = true;
            }
        }
        else
        {
            // The upper bound is 1 rather than target, since this branch also handles a above
            // target. The lower bound 0 makes a land exactly on 0 so the check below can succeed.
            // For example, a of 0.02 with a fall step of 0.04 gives -0.02, which is clamped to 0.
            a = Mathf.Clamp((a - (step * f_return_mult)), 0, 1.0f);
            // Reaching 0 restarts the rise on the next call. If alpha is 0, step is 0 and a stays
            // 0, so this branch fires on every call and the segment stays invisible.
            if (a == 0)
            {
                b_reverse = false;
            }
        }
        // material.color is a struct property, so the new alpha only takes effect when a whole
        // Color is assigned back to it.
        mesh.material.color = new Color(color.r, color.g, color.b, a);

    }
}
