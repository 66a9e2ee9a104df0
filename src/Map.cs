/*
 * Holds a square grid with a passability array, a dictionary of typed objects with lifetimes, and
 * each agent's position. A cell is impassable while it holds an obstacle or an agent, and placing
 * or moving an agent flips these flags. Generate refills the grid at random, and
 * UpdateObjectLifetimes wears down objects that agents stand on, so food is eaten and traps
 * expire. Agents must be cleared before Generate, which resets every cell to passable.
 */
using System;
using System.Drawing;
using System.Collections.Generic;

namespace ALife
{
    class Map
    {
        /// <summary>
        /// Indexed [x, y]; false for obstacle and agent cells.
        /// </summary>
        private bool[,] Passability;
        public readonly int Size;
        private Dictionary<Agent, Point> Agents = new Dictionary<Agent,Point>();

        public enum ObjectType
        {
            None, FoodLarge, FoodSmall, Obstacle, Trap
        }

        /// <summary>
        /// Counted in steps an agent spends on the object: small food lasts one, large food and
        /// traps ten. MapObject reads this table, so each type needs an entry.
        /// </summary>
        private static Dictionary<ObjectType, int> ObjectTypeLifetimes =
            new Dictionary<ObjectType, int>()
            {
                {ObjectType.None, Int32.MaxValue},
                {ObjectType.Obstacle, Int32.MaxValue},
                {ObjectType.Trap, 10},
                {ObjectType.FoodSmall, 1},
                {ObjectType.FoodLarge, 10}
            };

        public class MapObject
        {
            public ObjectType Type;
            public int Lifetime;

            public MapObject(ObjectType type)
            {
                Type = type;
                Lifetime = ObjectTypeLifetimes[type];
            }
        }

        private Dictionary<Point, MapObject> Objects = new Dictionary<Point, MapObject>();

        public Map(int size)
        {
            Size = size;
            Passability = new bool[size, size];
            for (int x = 0; x < Size; ++x)
            {
                for (int y = 0; y < Size; ++y)
                {
                    Passability[x, y] = true;
                }
            }
        }

        /// <summary>
        /// Each cell gets an object with probability object_density, and its type is picked by
        /// comparing a second draw against cumulative weight shares. With 0.3 and weights 1, 8, 2,
        /// 4 (sum 15) the thresholds are about 0.067, 0.6 and 0.733, then 1 for traps.
        /// </summary>
        public void Generate(float object_density, float obstacle_weight, float small_food_weight, float large_food_weight, float trap_weight)
        {
            float w_sum = obstacle_weight + small_food_weight + large_food_weight + trap_weight;
            float p_obstracle = obstacle_weight / w_sum;
            float p_small = p_obstracle + small_food_weight / w_sum;
            float p_large = p_small + large_food_weight / w_sum;
            float p_trap = 1.0f;

            Objects.Clear();

            // Objects and passability are reset together, so old obstacles leave no blocked cells.
            for (int x = 0; x < Size; ++x)
            {
                for (int y = 0; y < Size; ++y)
                {
                    Passability[x, y] = true;
                }
            }

            for (int x = 0; x < Size; ++x)
            {
                for (int y = 0; y < Size; ++y)
                {
                    float p = GlobalRandom.GetFloat();
                    if (p > object_density)
                    {
                        continue;
                    }

                    float q = GlobalRandom.GetFloat();
                    ObjectType obj_type;
                    if (q <= p_obstracle)
                    {
                        obj_type = ObjectType.Obstacle;
                    }
                    else if (q <= p_small)
                    {
                        obj_type = ObjectType.FoodSmall;
                    }
                    else if (q <= p_large)
                    {
                        obj_type = ObjectType.FoodLarge;
                    }
                    else if (q <= p_trap)
                    {
                        obj_type = ObjectType.Trap;
                    }
                    else
                    {
                        throw new Exception("Invalid random value encountered while generating map.");
                    }

                    // AddObject marks only obstacles impassable; food and traps stay walkable.
                    AddObject(new Point(x, y), obj_type);
                }
            }
        }

        public IEnumerable<Agent> GetAgents()
        {
            return Agents.Keys;
        }

        public Point GetAgentPosition(Agent a)
        {
            return Agents[a];
        }

        /// <summary>
        /// Throws on an occupied, blocked or out-of-map cell.
        /// </summary>
        public void PlaceAgent(Agent agent, Point position)
        {
            if (IsPassable(position))
            {
                Agents[agent] = position;
                Passability[position.X, position.Y] = false;
            }
            else
            {
                throw new Exception("Invalid agent position.");
            }   
        }

        /// <summary>
        /// The old cell is freed and the target blocked; a move onto an occupied, blocked or
        /// outside cell throws.
        /// </summary>
        public void MoveAgent(Agent agent, Point to)
        {
            if (IsPassable(to))
            {
                Passability[Agents[agent].X, Agents[agent].Y] = true;
                Agents[agent] = to;
                Passability[to.X, to.Y] = false;
            }
            else
            {
                throw new Exception("Invalid agent position.");
            }
        }

        /// <summary>
        /// Restores passability under every agent before dropping them, so their cells reopen.
        /// </summary>
        public void ClearAgents()
        {
            foreach (Agent a in Agents.Keys)
            {
                Passability[Agents[a].X, Agents[a].Y] = true;
            }
            Agents = new Dictionary<Agent, Point>();
        }

        /// <summary>
        /// Returns the live dictionary, so callers see and can change map state.
        /// </summary>
        public Dictionary<Point, MapObject> GetObjects()
        {
            return Objects;
        }

        /// <summary>
        /// Cells without an entry, including points outside the map, read as None.
        /// </summary>
        public ObjectType GetObject(Point pos)
        {
            if (!Objects.ContainsKey(pos))
                return ObjectType.None;

            return Objects[pos].Type;
        }

        /// <summary>
        /// Throws outside the map or on a cell that already has an object.
        /// </summary>
        public void AddObject(Point position, ObjectType type)
        {
            if (!IsPointInMap(position) || Objects.ContainsKey(position))
            {
                throw new Exception("Invalid object position.");
            }
            else
            {
                Objects[position] = new MapObject(type);
                if (type == ObjectType.Obstacle)
                {
                    Passability[position.X, position.Y] = false;
                }
            }
        }

        /// <summary>
        /// Decrements the object under each agent once per call and removes it at zero: small food
        /// vanishes after one step, large food after ten agent-steps.
        /// </summary>
        public void UpdateObjectLifetimes()
        {
            foreach (Point agentPos in Agents.Values)
            {
                var objType = GetObject(agentPos);
                if (objType != ObjectType.None)
                {
                    --Objects[agentPos].Lifetime;

                    if (Objects[agentPos].Lifetime <= 0)
                    {
                        Objects.Remove(agentPos);
                    }
                }
            }
        }

        public bool IsPassable(Point p)
        {
            return IsPointInMap(p) && Passability[p.X, p.Y];
        }

        /// <summary>
        /// Starts at a random cell and scans forward row by row, X first then Y, wrapping from the
        /// last cell to (0,0). It throws when the scan uses up Size*Size steps.
        /// </summary>
        public Point GetRandomPassablePosition()
        {
            Point p = new Point((int)(GlobalRandom.GetFloat() * Size),
                                (int)(GlobalRandom.GetFloat() * Size));

            int tries = 0; // prevent lockup if no passable positions were found
            while (!IsPassable(p) && tries < Size * Size)
            {
                // Example with Size 5: (4,2) is followed by (0,3), and (4,4) by (0,0).
                if (p.X < (Size - 1))
                {
                    p.X += 1;
                }
                else if (p.Y < (Size - 1))
                {
                    p.X = 0;
                    p.Y += 1;
                }
                else
                {
                    p.Y = 0;
                    p.X = 0;
                }
                ++tries;
            }
            if (tries == Size * Size)
            {
                throw new Exception("No passable positions!");
            }
            return p;
        }

        private bool IsPointInMap(Point p)
        {
            return p.X >= 0 && p.Y >= 0 && p.X < Size && p.Y < Size;
        }
    }
}
