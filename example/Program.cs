// Plays the engine's part: builds the scene, then runs one frame a line of standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Reads standard input until it ends and prints one line of camera state for each input line.
// Scene builds a tagged car and target, and a view holding Camera, CameraPhysics and
// CameraPhysicsSettings. Each Frame sets the engine's static input and moves car and target
// together. It then calls both Update methods and then Orbit.LateUpdate, in the order the engine
// would use within one frame.
string line;
Scene scene = new Scene();
while ((line = Console.ReadLine()) != null)
    Console.WriteLine(scene.Frame(line));

public class Scene
{
    public GameObject Car = new GameObject(), Target = new GameObject(), View = new GameObject();
    public Camera Camera;
    public CameraPhysics Orbit;
    public CameraPhysicsSettings Settings;

    public Scene()
    {
        // Invariant culture makes float.Parse and the formatted reply use a dot as the decimal
        // point on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Each frame moves the car by velocity times 0.02, so speed 5 moves it 0.1 units.
        Time.deltaTime = 0.02f;
        Car.tag = "Player";
        Car.AddComponent<Rigidbody>();
        Target.tag = "Target";
        Camera = View.AddComponent<Camera>();
        Camera.fieldOfView = 50;
        Orbit = View.AddComponent<CameraPhysics>();
        Settings = View.AddComponent<CameraPhysicsSettings>();
        Orbit.Yukseklik = 15;
        Orbit.prevButtonRight = true;
        Settings.DistanceBool = Settings.ShakeBool = Settings.RotationBool = true;
        Orbit.Start();
        Settings.Start();
    }

    // A frame is "mouseX mouseY wheel speed heading", with "V" last where the V key goes down.
    public string Frame(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Only the first five words are parsed, so "V" must come sixth; a short or non-numeric
        // line throws.
        float[] f = words.Take(5).Select(float.Parse).ToArray();
        Input.axes["Mouse X"] = f[0];
        Input.axes["Mouse Y"] = f[1];
        Input.axes["Mouse ScrollWheel"] = f[2];
        Input.keyDown = words[^1] == "V" ? KeyCode.V : null;
        // Heading turns about y, so heading 90 with speed 10 gives velocity (10, 0, 0).
        Car.transform.rotation = Quaternion.Euler(0, f[4], 0);
        Vector3 velocity = Car.transform.rotation * Vector3.forward * f[3];
        Car.GetComponent<Rigidbody>().velocity = velocity;
        Car.transform.position = Target.transform.position = Car.transform.position + velocity * Time.deltaTime;
        Orbit.Update();
        Settings.Update();
        Orbit.LateUpdate();
        Vector3 p = View.transform.position, e = View.transform.eulerAngles;
        return $"position {p.x:0.##} {p.y:0.##} {p.z:0.##} pitch {e.x:0.#} yaw {e.y:0.#} fov {Camera.fieldOfView:0.#} damping {Orbit.rotationDampening} height {Orbit.targetHeight:0.###}";
    }
}
