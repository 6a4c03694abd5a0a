/*
 * Log entry with a type and a message; DateTime defaults to the local time at creation.
 */
using System;

namespace IntelligentPlanning.Models
{
    public class ExecutionHistory
    {
        public string Type { get; set; }

        public string Message { get; set; }

        public DateTime DateTime { get; set; } = DateTime.Now;
    }
}
