using UnityEngine;

namespace LorneRa
{
    public class MissClock : MonoBehaviour
    {
        /// <summary>
        /// Both Unity callbacks are empty, so this component adds no per-frame work.
        /// </summary>
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
