using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The level as the engine would load it: a camera, the ragdoll before an untagged backdrop, the
/// level's end, a loose crate, the tutorial's two animators, and the scripts wired to them.
/// </summary>
public class RagdollScene
{
    public const float FrameTime = 0.02f;

    public static readonly string[] Limbs = { "LeftForeArm", "LeftArm", "RightForeArm", "RightArm", "LeftUpLeg", "LeftLeg", "RightUpLeg", "RightLeg" };

    /// <summary>
    /// The ragdoll's bodies, each under its parent: name, parent, centre and size on screen.
    /// </summary>
    private static readonly (string name, string parent, float x, float y, float width, float height)[] s_Ragdoll =
    {
        ("Hips", null, 50, 50, 10, 6),
        ("LeftArm", "Hips", 39, 52, 12, 3),
        ("LeftForeArm", "LeftArm", 27, 52, 12, 3),
        ("RightArm", "Hips", 61, 52, 12, 3),
        ("RightForeArm", "RightArm", 73, 52, 12, 3),
        ("LeftUpLeg", "Hips", 47, 40, 4, 14),
        ("LeftLeg", "LeftUpLeg", 47, 26, 4, 14),
        ("RightUpLeg", "Hips", 53, 40, 4, 14),
        ("RightLeg", "RightUpLeg", 53, 26, 4, 14),
    };

    public readonly UIManager m_UIManager;
    public readonly Animator m_Animation1a;
    public readonly Animator m_Animation1b;

    private readonly Dictionary<string, GameObject> m_Objects = new Dictionary<string, GameObject>();
    private readonly Camera m_Camera;
    private readonly GameObject m_LevelEnd;

    public RagdollScene()
    {
        Engine.Clear();
        Input.mousePosition = new Vector3(0, 0, 0);
        Input.SetMouseButton(0, false);

        m_Camera = Add("Camera", new Vector3(0, 0, -10)).AddComponent<Camera>();
        foreach ((string name, string parent, float x, float y, float width, float height) in s_Ragdoll)
        {
            GameObject body = AddCollider(name, new Vector3(x, y, 0), new Vector3(width, height, 2));
            body.tag = parent == null ? "Player" : name;
            body.transform.parent = parent == null ? null : m_Objects[parent].transform;
            body.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            if (parent != null)
            {
                body.AddComponent<MeshRenderer>().material.color = new Color(1, 0.9f, 0.2f, 0);
            }
        }
        AddCollider("Backdrop", new Vector3(50, 50, 10), new Vector3(100, 100, 1));
        m_LevelEnd = AddCollider("LevelEnd", new Vector3(90, 10, 0), new Vector3(10, 10, 2));
        m_LevelEnd.AddComponent<EndLevel>();
        AddCollider("Crate", new Vector3(10, 10, 0), new Vector3(6, 6, 2));

        m_UIManager = Add("UIManager", new Vector3(0, 0, 0)).AddComponent<UIManager>();
        m_UIManager.m_Camera = m_Camera;
        m_UIManager.m_LeftForeArmMember = Highlight("LeftForeArm");
        m_UIManager.m_LeftArmMember = Highlight("LeftArm");
        m_UIManager.m_RightForeArmMember = Highlight("RightForeArm");
        m_UIManager.m_RightArmMember = Highlight("RightArm");
        m_UIManager.m_LeftUpLegMember = Highlight("LeftUpLeg");
        m_UIManager.m_LeftLegMember = Highlight("LeftLeg");
        m_UIManager.m_RightUpLegMember = Highlight("RightUpLeg");
        m_UIManager.m_RightLegMember = Highlight("RightLeg");
        m_UIManager.m_AlphaMaxWished = 0.5f;
        m_UIManager.m_AlphaCoef = 2;

        m_Animation1a = Add("Tuto1a", new Vector3(0, 0, 0)).AddComponent<Animator>();
        m_Animation1a.SetCurrentClip(0, new AnimationClip { length = 1.5f });
        m_Animation1b = Add("Tuto1b", new Vector3(0, 0, 0)).AddComponent<Animator>();
        UIManagerTuto tuto = Add("UIManagerTuto", new Vector3(0, 0, 0)).AddComponent<UIManagerTuto>();
        tuto.m_animation1a = m_Animation1a;
        tuto.m_animation1b = m_Animation1b;

        Engine.Load();
    }

    public MeshRenderer Highlight(string limb)
    {
        return m_Objects[limb].GetComponent<MeshRenderer>();
    }

    public Rigidbody Body(string name)
    {
        return m_Objects[name].GetComponent<Rigidbody>();
    }

    /// <summary>
    /// The pixel at the centre of the named object's collider.
    /// </summary>
    public Vector3 ScreenPoint(string name)
    {
        Vector3 position = m_Objects[name].transform.position;
        Vector3 eye = m_Camera.transform.position;
        return new Vector3(position.x - eye.x, position.y - eye.y, 0);
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// The named object reaches the level's end. The stand-in has no physics, so this is the
    /// contact that the engine would detect. False when no object has that name.
    /// </summary>
    public bool Touch(string name)
    {
        if (!m_Objects.TryGetValue(name, out GameObject other))
        {
            return false;
        }
        Engine.Collide(m_LevelEnd, other);
        return true;
    }

    /// <summary>
    /// Where each collider stands on screen, a line each.
    /// </summary>
    public string Layout()
    {
        return string.Join("\n", m_Objects.Values.Where(o => o.GetComponent<BoxCollider>() != null).Select(o =>
        {
            Vector3 centre = ScreenPoint(o.name);
            Vector3 size = o.GetComponent<BoxCollider>().size;
            return string.Format(CultureInfo.InvariantCulture, "{0}: x {1} to {2}, y {3} to {4}", o.name, centre.x - size.x / 2, centre.x + size.x / 2, centre.y - size.y / 2, centre.y + size.y / 2);
        }));
    }

    /// <summary>
    /// The game time, each highlight's alpha by its tag, each ragdoll body's constraints, and 1b's
    /// LaunchAnim.
    /// </summary>
    public string State()
    {
        return string.Format(CultureInfo.InvariantCulture, "time {0:0.00}\nalpha {1}\nconstraints {2}\nLaunchAnim {3}",
            Time.time,
            string.Join(" ", Limbs.Select(l => l + " " + Highlight(l).material.color.a.ToString("0.00", CultureInfo.InvariantCulture))),
            string.Join(" ", s_Ragdoll.Select(b => b.name + " " + Body(b.name).constraints)),
            m_Animation1b.GetBool("LaunchAnim"));
    }

    private GameObject Add(string name, Vector3 position)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = position;
        m_Objects[name] = gameObject;
        return gameObject;
    }

    private GameObject AddCollider(string name, Vector3 position, Vector3 size)
    {
        GameObject gameObject = Add(name, position);
        gameObject.AddComponent<BoxCollider>().size = size;
        return gameObject;
    }
}
