/*
 * Relays each parameterless callback raised on this GameObject to the bound AnimalPlayer, and does
 * nothing while no player is set.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class AnimationListener : MonoBehaviour
    {
        public AnimalPlayer player;
        public VoidCallback onExitAnimation;

        void OnAttack()
        {
            if (player != null)
                player.OnAttack();
        }

        void OnIntoAnimation()
        {
            if (player != null)
                player.OnIntoAnimation();
        }

        void OnExitAnimation()
        {
            // The player's exit hook runs only when it also has data, but the extra
            // onExitAnimation delegate runs whether or not a player is bound.
            if (player != null && player.data != null)
            {
            	player.OnExitAnimation();
            }
            if (onExitAnimation != null)
            {
            	onExitAnimation();
            }
        }

        void OnSpecialEventCall()
        {
            if (player != null)
                player.OnSpecialEventCall();
        }

        void OnCompleteRushing()
        {
            if (player != null)
                player.OnCompleteRushing();
        }

        void RushToWait()
        {
            // Only an actionState of 6 is reset to 0, and only when an animation control exists;
            // every other state is left as it is.
            if (player != null && player.animationControl != null && player.actionState == 6)
                player.actionState = 0;
        }

        void OnEnable()
        {
            // The `is` test is false for a null player, so enabling with no player bound does
            // nothing.
            if (player is UserPlayer)
            {
                (player as UserPlayer).SetWeaponIfOnMount();
            }
        }
    }
}
