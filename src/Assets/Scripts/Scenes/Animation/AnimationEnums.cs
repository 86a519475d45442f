/*
 * Animation states and role sex, each numbered from zero.
 */
namespace Assets.Scripts.Scenes.Animation
{
    public enum AnimationType
    {
        ANIMATION_IDLE = 0,
        ANIMAITON_SHOW = 1,
    }

    public enum RoleSex
    {
        SEX_MAN = 0,
        SEX_WOMAN = 1,
    }
}
