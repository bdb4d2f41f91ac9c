/*
 * Sets up a level scene: on start it applies the saved control scheme to RCC_Settings, then moves
 * the Player-tagged object to InstPoint and the TankerObj-tagged object to bikePos, copying
 * position and rotation. It also keeps the scene's NavMeshAgent in Agent. Other scripts read its
 * instructions and hasSingleFinishPoint fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour {
    public string instructions;
    public bool hasSingleFinishPoint;
    public Transform[] finishPoint;
    public NavMeshPath path;
    public NavMeshAgent Agent;
    private Vector3 temp;
    public Transform bikePlatformPos;
    public Transform bikePlatform;
    public Transform bikePos;
    public Transform Player;
    public Transform InstPoint;
    public Transform bikeObj;
    public Transform bikeParkPoint;


	void Start () {
        Agent = FindObjectOfType<NavMeshAgent>();

        // Control 0 turns off both accelerometer and steering-wheel steering, 1 enables only the
        // accelerometer, 2 only the wheel; any other value leaves RCC_Settings as it was.
        switch (PlayerPrefs.GetInt("Control"))
        {
            case 0:
                RCC_Settings.Instance.useAccelerometerForSteering = false;
                RCC_Settings.Instance.useSteeringWheelForSteering = false;
                break;
            case 1:
                RCC_Settings.Instance.useAccelerometerForSteering = true;
                RCC_Settings.Instance.useSteeringWheelForSteering = false;
                break;
            case 2:
                RCC_Settings.Instance.useAccelerometerForSteering = false;
                RCC_Settings.Instance.useSteeringWheelForSteering = true;
                break;
        }
        Player = GameObject.FindWithTag("Player").GetComponent<Transform>();
        Player.position = InstPoint.position;
        Player.rotation = InstPoint.rotation;
        bikeObj = GameObject.FindWithTag("TankerObj").GetComponent<Transform>();
        bikeObj.position = bikePos.position;
        bikeObj.rotation = bikePos.rotation;

	}
	
	
	void Update () {

    }   
}
