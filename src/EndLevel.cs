/*
 * When a Player-tagged body part hits this object, all constraints are lifted from the hips
 * Rigidbody and the Rigidbodies beneath it.
 */
using UnityEngine;

public class EndLevel : MonoBehaviour {
    private GameObject m_Hips;
    private Rigidbody[] m_rigidbodys;

    void Awake() {
        // Looked up once; if no Player-tagged object exists, m_Hips stays null and a later hit
        // throws.
        m_Hips = GameObject.FindGameObjectWithTag("Player");
    }

    void OnCollisionEnter(Collision collision) {
        if (collision.transform.tag == "Player" || collision.transform.tag == "LeftUpLeg" || collision.transform.tag == "LeftLeg" ||
        collision.transform.tag == "RightUpLeg" || collision.transform.tag == "RightLeg" || collision.transform.tag == "LeftArm" ||
        collision.transform.tag == "LeftForeArm" || collision.transform.tag == "RightArm" || collision.transform.tag == "RightForeArm") {
            // Enable Rigidbody of root object (Hips)
            m_Hips.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            m_rigidbodys = m_Hips.GetComponentsInChildren<Rigidbody>();
            // Starts at 1 because the search includes the hips' own Rigidbody, normally first and
            // already freed above.
            for (int i = 1; i < m_rigidbodys.Length; i++) {
                m_rigidbodys[i].constraints = RigidbodyConstraints.None;
            }
        }
    }
}
