/*
 * Keeps one instance alive across scene loads: the first Awake marks its object DontDestroyOnLoad
 * and becomes instance, and any later copy destroys its own object. Doll and prop counts are
 * static, so they are shared across the program.
 */
using UnityEngine;

public class FSM : MonoBehaviour {

    #region Singleton
    public static FSM instance;

    private void Awake()
    {
        if (instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
        else
        {
            if (instance != this)
            {
                Destroy(this.gameObject);
            }
        }
    }
    #endregion

    public static int dollCount;
    public static int propCount;

    [Header("Persistence Settings")]
    public bool enablePropPersistence;
    public bool enableDollPersistence;
    public bool cameraIsMoving;
}
