/*
 * A MonoBehaviour whose Start and Update methods have empty bodies.
 */
using UnityEngine;
using Prime31;




public class RateIt : MonoBehaviour
{


    #region MonoBehaviour

    void Start()
    {
    }


    void Update()
    {

    }

    #endregion
}
