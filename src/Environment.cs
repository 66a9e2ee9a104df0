/*
 * Runs the simulation over a Map and a population of agents, keeping a running utility per agent.
 * Each Step renders an agent's viewport and takes its action index. It can then train the agent
 * toward the locally best action, applies the action from a table of position and direction
 * changes, and scores the landing cell. The Utility dictionary's keys are the population, and
 * ActionsCount tracks the largest action count among agents.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ALife
{
    class Environment
    {
        private Renderer Renderer;
        /// <summary>
        /// Keys are the population; values are reset to zero by Repopulate.
        /// </summary>
        private Dictionary<Agent, float> Utility = new Dictionary<Agent,float>();

        private int ActualActionsCount;
        public int ActionsCount
        {
            get
            {
                return ActualActionsCount;
            }

            // Passes the new count to each agent in the population.
            set
            {
                ActualActionsCount = value;
                foreach (Agent a in Utility.Keys)
                {
                    a.RaiseActionsCount(ActualActionsCount);
                }
            }
        }

        public float GetUtility(Agent agent)
        {
            return Utility[agent];
        }
        public readonly Map Map;
        public int MaxActions = 10;

        public Environment(Renderer renderer, int map_size, int actions_count)
        {
            Renderer = renderer;
            Map = new Map(map_size);
            RecreateMap();
            // Set after RecreateMap, whose empty Repopulate would reset it to zero.
            ActionsCount = actions_count;
        }

        public IEnumerable<Agent> GetPopulation()
        {
            return Utility.Keys;
        }

        public void Repopulate(IEnumerable<Agent> agents)
        {
            // Assigned fresh rather than cleared because RecreateMap passes the old Utility.Keys
            // as agents, which must stay intact while this loop reads them.
            Utility = new Dictionary<Agent, float>();
            Map.ClearAgents();
            int max_action_count = 0;
            foreach (Agent a in agents)
            {
                Utility[a] = 0;
                // PlaceAgent marks the cell impassable, so each agent here gets a distinct cell.
                Map.PlaceAgent(a, Map.GetRandomPassablePosition());
                if (a.ActionsCount > max_action_count)
                    max_action_count = a.ActionsCount;
            }

            // With agents reporting 4 and 10 actions the count becomes 10 and is pushed to both.
            if (ActualActionsCount != max_action_count)
            {
                ActionsCount = max_action_count;
            }
        }

        public void RecreateMap()
        {
            // 30% of cells get an object, weighted 1 obstacle, 8 small food, 2 large food, 4 trap.
            RecreateMap(0.3f, 1.0f, 8.0f, 2.0f, 4.0f);
        }

        public void RecreateMap(float object_density, float obstacle_weight, float small_food_weight, float large_food_weight, float trap_weight)
        {
            // Cleared first because Generate resets every cell to passable, erasing the blocks
            // agents hold.
            Map.ClearAgents();
            Map.Generate(object_density, obstacle_weight, small_food_weight, large_food_weight, trap_weight);
            Repopulate(Utility.Keys);
        }

        public void Step(bool reinforce)
        {
            // Map copy is needed because dictionary can change between iterations!
            List<Agent> agentsCopy = new List<Agent>(Map.GetAgents()); 
            foreach (Agent a in agentsCopy)
            {
                var agentView = Renderer.RenderAgentViewport(Map, a);
                // An index outside 0 to 9 has no ActionToResult entry, so the lookup below throws.
                Action action = (Action)(Enum.ToObject(typeof(Action), a.GetAction(agentView)));
                
                if (reinforce)
                {
                    // Feedback uses the position before the action is applied.
                    a.Reinforce(GenerateFeedbackVector(a));
                }
                
                var actionResult = ActionToResult[action];
                actionResult.Apply(Map, a);
                // A blocked move leaves the agent in place, so its current cell is scored again.
                Utility[a] += CalculateUtility(Map.GetAgentPosition(a));
            }

            Map.UpdateObjectLifetimes();
        }

        /// <summary>
        /// Simulates each of the first ActionsCount actions and returns a one-hot vector for the
        /// largest utility gain, lowest index on ties. Example with all 10 actions: on an empty
        /// cell facing 0 degrees with small food ahead, MoveForward scores 0.5, TurnRight -0.05 and
        /// StayStill -0.06, so index 0 gets 1.
        /// </summary>
        private float[] GenerateFeedbackVector(Agent agent)
        {
            var feedback = new float[ActionsCount];

            Point origPos = Map.GetAgentPosition(agent);
            float origUtility = CalculateUtility(origPos);

            for (int i = 0; i < ActionsCount; ++i)
            {
                var actionResult = ActionToResult[(Action)(Enum.ToObject(typeof(Action), i))];
                Point newPos = actionResult.TranslatePosition(origPos, agent.Direction);
                if (!Map.IsPassable(newPos))
                {
                    newPos = origPos;
                }
                feedback[i] = CalculateUtility(newPos) - origUtility;

                // Gaining nothing in place costs 0.05, plus 0.01 when the direction is also
                // unchanged (StayStill or a blocked move), so turning outranks standing still.
                if (origPos == newPos && Math.Abs(feedback[i]) < 1e-3f)
                {
                    feedback[i] -= 0.05f;
                    if (Math.Abs(actionResult.DirectionChange) < 1e-3f)
                    {
                        feedback[i] -= 0.01f;
                    }
                }
            }

            // select the best feedback
            float max = Single.NegativeInfinity;
            int maxI = -1;
            for (int i = 0; i < ActionsCount; ++i)
            {
                if (feedback[i] > max)
                {
                    max = feedback[i];
                    maxI = i;
                }
            }

            feedback = new float[ActionsCount];
            feedback[maxI] = 1.0f;
            return feedback;
            
        }

        /// <summary>
        /// Callers pass only the agent's cell or a passable target; an Obstacle, including the
        /// catch fallback, reaches default and throws.
        /// </summary>
        private float CalculateUtility(Point pos)
        {
            Map.ObjectType objType;
            try
            {
                objType = Map.GetObject(pos);
            }
            catch (Exception)
            {
                objType = Map.ObjectType.Obstacle;
            }

            switch (objType)
            {
                case Map.ObjectType.None:
                    return 0.0f;
                case Map.ObjectType.FoodSmall:
                    return 0.5f;
                case Map.ObjectType.FoodLarge:
                    return 1.0f;
                case Map.ObjectType.Trap:
                    return -0.25f;
                default:
                    throw new Exception("Unkown object encountered.");
            }
        }

        /// <summary>
        /// Declaration order gives the indexes agents return and feedback vectors use.
        /// </summary>
        private enum Action
        {
            MoveForward, TurnRight, TurnLeft, StayStill,
            MoveBackward, MoveRight, MoveLeft, MoveForwardRight,
            MoveForwardLeft, Turn180Degrees
        }

        private struct ActionResult
        {
            public Point PositionChange;
            public float DirectionChange;

            public ActionResult(Point position_change, float direction_change)
            {
                PositionChange = position_change;
                DirectionChange = direction_change;
            }

            /// <summary>
            /// The direction change applies even when the move is blocked.
            /// </summary>
            public void Apply(Map map, Agent agent)
            {
                Point new_pos = TranslatePosition(map.GetAgentPosition(agent), agent.Direction);
                if (map.IsPassable(new_pos))
                {
                    map.MoveAgent(agent, new_pos);
                }

                agent.Direction += DirectionChange;
            }

            /// <summary>
            /// Rotates PositionChange by the direction in degrees with cos and sin rounded to
            /// integers: at 90 degrees MoveForward (1,0) gives cos 0 and sin 1, a step of (0,+1).
            /// </summary>
            public Point TranslatePosition(Point pos, float direction)
            {
                int cos = (int)Math.Round(Math.Cos(direction * Math.PI / 180));
                int sin = (int)Math.Round(Math.Sin(direction * Math.PI / 180));
                return new Point(pos.X + cos * PositionChange.X - sin * PositionChange.Y,
                                 pos.Y + sin * PositionChange.X + cos * PositionChange.Y);
            }
        }

        private static Dictionary<Action, ActionResult> ActionToResult =
            new Dictionary<Action, ActionResult>()
            {
                {Action.MoveForward, new ActionResult(new Point(1, 0), 0)},
                {Action.TurnRight, new ActionResult(new Point(0, 0), 90)},
                {Action.TurnLeft, new ActionResult(new Point(0, 0), -90)},
                {Action.StayStill, new ActionResult(new Point(0, 0), 0)},
                {Action.MoveRight, new ActionResult(new Point(0, 1), 0)},
                {Action.MoveLeft, new ActionResult(new Point(0, -1), 0)},
                {Action.MoveBackward, new ActionResult(new Point(-1, 0), 0)},
                {Action.MoveForwardRight, new ActionResult(new Point(1, 1), 0)},
                {Action.MoveForwardLeft, new ActionResult(new Point(1, -1), 0)},
                {Action.Turn180Degrees, new ActionResult(new Point(0, 0), 180)}
            };
    }
}
