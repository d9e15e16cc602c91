/*
 * Bodies of the events the client sends about its own hero: a move, the start of an attack, a hit
 * on a monster, the start of a cast and the start of a skill. Each is a plain set of fields
 * derived from Body; monster instance ids are long, as in PDMonsterInstance, and hero ids are int.
 */
using ClientCommon.PacketData;

namespace ClientCommon.ClientEventBody
{
    public class CEBHeroMoveEventBody : Body
    {
        public int accountHeroId;
        public PDVector3 position;
        public float rotationY;
    }

    public class CEBHeroBeginAttackEventBody : Body
    {
        public int attackerId;
        public PDVector3 position;
        public int attackMotionNo;
        public float rotationY;
    }

    public class CEBHeroAttackHitEventBody : Body
    {
        public bool isAutoBattle;
        public int attackerId;
        public int accountHeroId;
        public long monsterInstanceId;
    }

    public class CEBHeroBeginCastEventBody : Body
    {
        public int attackerId;
        public int skillId;
        public float heroRotationY;
        public PDVector3 heroPosition;
        public PDVector3 targetPosition;
    }

    public class CEBHeroBeginSkillEventBody : Body
    {
        public bool isAutoBattle;
        public int attackerId;
        public int skillId;
    }
}
