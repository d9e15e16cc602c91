using UnityEngine;

/// <summary>Base of the scene views. Each frame the view lets its controller hand over what the server sent.</summary>
public class View : MonoBehaviour
{
    public virtual IViewController Controller { get; protected set; }

    public virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        if (Controller != null) Controller.Service();
    }
}
